/*
 * Reads disk records from the text output of system_profiler and turns each one into a
 * MACDiskDataType. GetDisks runs the tool once for each of three data types and joins the results.
 * For each run, a line indented by exactly 8 spaces starts a new disk, and a line indented by
 * exactly 10 spaces is read as a "label: value" pair. The pair's label selects a setter in the
 * action dictionary, which fills the disk currently being built. SetAction can add or replace
 * setters, so the set of recognised labels can change after construction.
 */
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC
{
    [SupportedOSPlatform("MacOS")]
    public class MACDiskDataTypeParser : IMACDiskDataTypeParser
    {
        /// <summary>
        /// Lines indented to any depth other than 8 or 10 spaces are skipped by the private
        /// GetDisks, as are property lines seen before the first device heading.
        /// </summary>
        private const int SPACES_ON_NEW_DEVICE = 8;
        private const int SPACES_ON_NEW_DEVICE_PROPERTIES = 10;
        private readonly IProcessHelper _processHelper;
        /// <summary>
        /// Keys are the label text before the first colon, matched exactly and case-sensitively;
        /// labels with no entry are ignored.
        /// </summary>
        private readonly Dictionary<string, Action<string, MACDiskDataType>> _actionsDictionary;

        public MACDiskDataTypeParser(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            this._processHelper = processHelper;
            this._actionsDictionary = new Dictionary<string, Action<string, MACDiskDataType>>();
            this.SetDefaultActions();
        }

        private void SetDefaultActions()
        {
            this.SetAction("Capacity", (value, disk) => disk.Capacity = GetCapacity(value));
            this.SetAction("Model", (value, disk) => disk.Model = value);
            this.SetAction("Revision", (value, disk) => disk.Firmware = value);
            this.SetAction("Serial Number", (value, disk) => disk.SerialNumber = value);
            this.SetAction("Removable Media", (value, disk) => disk.RemovableMedia = value);
            this.SetAction("BSD Name", (value, disk) => disk.BSDName = value);
            this.SetAction("Medium Type", (value, disk) => disk.MediumType = value);
            this.SetAction("S.M.A.R.T. status", (value, disk) => disk.SMARTStatus = value);
        }

        private ulong GetCapacity(string value)
        {
            ulong capacity = 0;
            // Takes the text inside the parentheses before " bytes)": for "500.28 GB
            // (500,277,790,720 bytes)" the group is "500,277,790,720", every non-digit is
            // stripped, and the result is 500277790720. No match or a failed parse returns 0.
            var regex = new Regex(@".* \((.*) bytes\)");
            var match = regex.Match(value);

            if (match.Success && match.Groups.Count > 1)
            {
                ulong.TryParse(Regex.Replace(match.Groups[1].Value, @"[^0-9]", ""), out capacity);
            }

            return capacity;
        }

        public void SetAction(string propertyName, Action<string, MACDiskDataType> action)
        {
            // Registering a label that is already present replaces its action, so the last
            // registration wins.
            _actionsDictionary[propertyName] = action;
        }

        public IEnumerable<MACDiskDataType> GetDisks()
        {
            var disks = new List<MACDiskDataType>();

            // Both ATA types get the interface label "IDE", and disks come back in this order:
            // NVMe, then Serial ATA, then Parallel ATA.
            disks.AddRange(GetDisks("SPNVMeDataType", "NVMe"));
            disks.AddRange(GetDisks("SPSerialATADataType", "IDE"));
            disks.AddRange(GetDisks("SPParallelATADataType", "IDE"));

            return disks;
        }

        private IEnumerable<MACDiskDataType> GetDisks(string type, string interfaceType)
        {
            var disks = new List<MACDiskDataType>();
            MACDiskDataType? currentDevice = null;

            // LANG=C gives C-locale output so the labels match the English dictionary keys; stderr
            // and the exit code are discarded.
            this._processHelper.LaunchProcess("system_profiler", type, -1, out var output, out _, out _, new Dictionary<string, string> { { "LANG", "C" } }, default!);

            var lines = output.Split('\n');

            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                var blankSpaces = line.TakeWhile(c => c == ' ').Count();

                if (blankSpaces == SPACES_ON_NEW_DEVICE)
                {
                    currentDevice = new MACDiskDataType();
                    currentDevice.InterfaceType = interfaceType;
                    disks.Add(currentDevice);
                }
                else if (currentDevice != null && blankSpaces == SPACES_ON_NEW_DEVICE_PROPERTIES)
                {
                    // A line with no text after its colon splits into fewer than two parts and is
                    // skipped; the rejoin below restores colons that are part of the value.
                    var data = line.Trim().Split(':', StringSplitOptions.RemoveEmptyEntries);

                    if (data.Length >= 2)
                    {
                        var propertyName = data[0];
                        var value = string.Join(":", data.Skip(1)).Trim();

                        if (this._actionsDictionary.ContainsKey(propertyName))
                        {                            
                            this._actionsDictionary[propertyName]?.Invoke(value, currentDevice);
                        }
                    }
                }
            }

            return disks;
        }
    }
}
