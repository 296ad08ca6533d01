/*
 * Finds the system extension whose name best fits a device name in system_profiler
 * SPExtensionsDataType output. It reads its version, last-modified date and location into a
 * MACDriverVersion. Lines indented by exactly 4 spaces are extension headings. A heading that
 * contains every word of the device name starts a new result, and the property lines that follow
 * fill it in. The scan ends after the second blank line seen after a match, or at the end of the
 * output.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC
{
    public class MACExtensionsDataTypeParser : IMACExtensionsDataTypeParser
    {
        private readonly IProcessHelper _processHelper;
        private const int BLANK_SPACES_PREFIX_IN_DEVICE_NAME = 4;
        /// <summary>
        /// The blank-line counter is never reset, so blank lines seen after an earlier match count
        /// toward this limit.
        /// </summary>
        private const int BLANK_LINES_TO_IDENTIFY_DEVICE = 2;

        public MACExtensionsDataTypeParser(IProcessHelper processHelper) 
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            this._processHelper = processHelper;
        }

        public MACDriverVersion GetDriverVersion(string deviceName)
        {
            this._processHelper.LaunchProcess("system_profiler", "SPExtensionsDataType", -1, out var output, out _, out _, new Dictionary<string, string> { { "LANG", "C" } }, default!);
            // Stays null when no heading matches, and null is what the caller then receives.
            MACDriverVersion driverVersion = null!;
            int blankLines = 0;            
            var lines = output.Split('\n');

            for(int i =0; i < lines.Length; i++)
            {
                var currentLine = lines[i];
                var currentLineTrimmed = currentLine.Trim();

                if (currentLine.TakeWhile(c => c == ' ').Count() == BLANK_SPACES_PREFIX_IN_DEVICE_NAME)
                {
                    var driverName = currentLineTrimmed.Trim(':');

                    // Each space-separated word only has to appear somewhere in the heading: "Foo
                    // Bar" matches "FooBarDriver". An empty device name splits into one empty
                    // word, which every heading contains.
                    if (deviceName.Split(' ').All(x => driverName.Contains(x)))
                    {
                        // A later matching heading replaces this object, so the last match before
                        // the scan stops is returned.
                        driverVersion = new MACDriverVersion();
                        driverVersion.DriverName = driverName;
                    }
                }
                else if (driverVersion != null)
                {

                    if (currentLineTrimmed.StartsWith("Version: "))
                    {
                        driverVersion.DriverVersion = currentLineTrimmed.Replace("Version: ", string.Empty);
                    }
                    else if (currentLineTrimmed.StartsWith("Last Modified: "))
                    {
                        var data = currentLineTrimmed.Replace("Last Modified: ", string.Empty);
                        // DateTime.TryParse uses the current culture, so text it cannot read
                        // leaves the date unset.
                        if (DateTime.TryParse(data, out DateTime driverDate))
                        {
                            driverVersion.DriverDate = driverDate;
                        }
                    }
                    else if (currentLineTrimmed.StartsWith("Location: "))
                    {
                        driverVersion.Location = currentLineTrimmed.Replace("Location: ", string.Empty);
                    }
                    else if (string.IsNullOrEmpty(currentLineTrimmed))
                    {                        
                        if(++blankLines == BLANK_LINES_TO_IDENTIFY_DEVICE)
                        {
                            break;
                        }
                    }
                }
            }

            return driverVersion;
        }
    }
}
