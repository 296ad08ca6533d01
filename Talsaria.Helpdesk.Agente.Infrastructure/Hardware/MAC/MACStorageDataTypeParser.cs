using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC
{
    /// <summary>
    /// Parses `system_profiler SPStorageDataType` by indentation: a line indented exactly 4 spaces
    /// opens a new volume, named by the text before its colon; deeper "Name: value" lines, the
    /// physical drive's included, are its properties.
    /// </summary>
    /// <example>
    /// Storage:
    ///
    ///     Macintosh HD - Data:
    ///
    ///       Free: 400,12 GB (400.123.456.789 bytes)
    ///       Capacity: 494,38 GB (494.384.795.648 bytes)
    ///       Mount Point: /System/Volumes/Data
    ///       File System: APFS
    ///       BSD Name: disk3s5
    ///       Volume UUID: 3D0C6A53-...
    ///       Physical Drive:
    ///           Device Name: APPLE SSD AP0512Q
    ///           Media Name: AppleAPFSMedia
    ///           Protocol: Apple Fabric
    /// </example>
    [SupportedOSPlatform("MacOS")]
    public class MACStorageDataTypeParser : IMACStorageDataTypeParser
    {
        private const int SPACES_ON_NEW_VOLUME = 4;
        /// <summary>
        /// APFS mounts the data, VM and preboot volumes of the system container here; they share
        /// the free space of the system volume and would count it again.
        /// </summary>
        private const string SYSTEM_VOLUMES_MOUNT = "/System/Volumes/";

        private readonly IProcessHelper _processHelper;
        private readonly Dictionary<string, Action<string, MACStorageDataType>> _actionsDictionary;

        public MACStorageDataTypeParser(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            this._processHelper = processHelper;
            this._actionsDictionary = new Dictionary<string, Action<string, MACStorageDataType>>();
            this.SetDefaultActions();
        }

        private void SetDefaultActions()
        {
            this.SetAction("Free", (value, volume) => volume.FreeSpace = GetBytes(value));
            this.SetAction("Capacity", (value, volume) => volume.TotalSpace = GetBytes(value));
            this.SetAction("Mount Point", (value, volume) => volume.MountPoint = value);
            this.SetAction("File System", (value, volume) => volume.FileSystem = value);
            this.SetAction("BSD Name", (value, volume) => volume.BSDName = value);
            this.SetAction("Volume UUID", (value, volume) => volume.VolumeUUID = value);
            this.SetAction("Device Name", (value, volume) => volume.DeviceName = value);
            this.SetAction("Media Name", (value, volume) => volume.MediaName = value);
            this.SetAction("Protocol", (value, volume) => volume.Protocol = value);
        }

        /// <summary>
        /// The byte count in parentheses, its digit grouping dropped whatever the locale's
        /// separator; 0 when there is none.
        /// </summary>
        private ulong GetBytes(string value)
        {
            ulong bytes = 0;
            var match = Regex.Match(value, @"\((.*) bytes\)");

            if (match.Success)
            {
                ulong.TryParse(Regex.Replace(match.Groups[1].Value, @"[^0-9]", ""), out bytes);
            }

            return bytes;
        }

        /// <summary>
        /// Registering an existing property name replaces its handler.
        /// </summary>
        public void SetAction(string propertyName, Action<string, MACStorageDataType> action)
        {
            _actionsDictionary[propertyName] = action;
        }

        public IEnumerable<MACStorageDataType> ParseStorageUnits(bool removeMounts = true)
        {
            var volumes = new List<MACStorageDataType>();
            MACStorageDataType? current = null;

            this._processHelper.LaunchProcess("system_profiler", "SPStorageDataType", -1, out var output, out _, out _, new Dictionary<string, string> { { "LANG", "C" } }, default!);

            foreach (var line in output.Split('\n'))
            {
                var blankSpaces = line.TakeWhile(c => c == ' ').Count();
                var data = line.Trim();

                if (data.Length == 0)
                {
                    continue;
                }

                if (blankSpaces == SPACES_ON_NEW_VOLUME)
                {
                    current = new MACStorageDataType { VolumeName = data.TrimEnd(':') };
                    volumes.Add(current);
                }
                else if (current != null && blankSpaces > SPACES_ON_NEW_VOLUME)
                {
                    var index = data.IndexOf(':');
                    if (index > 0)
                    {
                        var propertyName = data.Substring(0, index);
                        var value = data.Substring(index + 1).Trim();

                        if (this._actionsDictionary.ContainsKey(propertyName))
                        {
                            this._actionsDictionary[propertyName]?.Invoke(value, current);
                        }
                    }
                }
            }

            if (removeMounts)
            {
                volumes.RemoveAll(x => x.MountPoint?.StartsWith(SYSTEM_VOLUMES_MOUNT) ?? false);
            }

            return volumes;
        }
    }
}
