/*
 * Runs "diskutil info" for one disk identifier and copies selected "label: value" lines into a
 * MACDiskUtilInfo. Each trimmed output line that has a colon but does not end with one is split
 * into a label and a value. The label is looked up in the action dictionary, and the matching
 * setter updates the result; labels with no entry are ignored. SetAction can extend or override
 * the three default mappings.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC
{
    [SupportedOSPlatform("MacOS")]
    public class MACDiskUtilInfoParser : IMACDiskUtilInfoParser
    {
        private readonly IProcessHelper _processHelper;
        private readonly Dictionary<string, Action<string, MACDiskUtilInfo>> _actionsDictionary;

        public MACDiskUtilInfoParser(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            this._processHelper = processHelper;
            this._actionsDictionary = new Dictionary<string, Action<string, MACDiskUtilInfo>>();
            this.SetDefaultActions();
        }

        private void SetDefaultActions()
        {
            this.SetAction("Device Identifier", (value, x) => x.DeviceIdentifier = value);
            // Only the exact text "Removable" gives true; any other value gives false.
            this.SetAction("Removable Media", (value, x) => x.IsRemovable = value == "Removable");
            this.SetAction("Solid State", (value, x) => x.IsSolidState = value == "Yes");
        }

        public void SetAction(string propertyName, Action<string, MACDiskUtilInfo> action)
        {
            _actionsDictionary[propertyName] = action;
        }

        public MACDiskUtilInfo ParseData(string diskIdentifier)
        {
            var info = new MACDiskUtilInfo();
            // Removes quotes and backslashes so the identifier cannot end the quoted argument
            // early.
            var safeIdentifier = diskIdentifier?.Replace("\"", string.Empty).Replace("\\", string.Empty);
            this._processHelper.LaunchProcess("diskutil", $"info \"{safeIdentifier}\"", -1, out var output, out var _, out var exitCode, new Dictionary<string, string> { { "LANG", "C" } }, default!);

            // A non-zero exit code throws before any parsing, so the caller never gets a partly
            // filled result. The message uses the caller's original identifier.
            if (exitCode != 0)
            {
                throw new Exception($"Invalid disk: {diskIdentifier}");
            }

            var lines = output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim());

            foreach (var line in lines)
            {
                // Lines ending in a colon are section headings with no value and are skipped.
                if (line.Contains(":") && !line.EndsWith(":"))
                {
                    var data = line.Split(':', StringSplitOptions.RemoveEmptyEntries);

                    if (data.Length >= 2)
                    {
                        var propertyName = data[0];
                        // For "Device Identifier:        disk0" the label is "Device Identifier"
                        // and the value is "disk0"; extra colons inside a value are rejoined.
                        var value = string.Join(":", data.Skip(1)).Trim();

                        if (this._actionsDictionary.ContainsKey(propertyName))
                        {
                            this._actionsDictionary[propertyName]?.Invoke(value, info);
                        }
                    }
                }
            }

            return info;
        }
    }
}
