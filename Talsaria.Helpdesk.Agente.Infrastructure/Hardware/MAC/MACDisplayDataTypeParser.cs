/*
 * Lists displays from system_profiler SPDisplaysDataType output. A line indented by exactly 8
 * spaces starts a new display named after that line. Later lines fill in the display type and
 * connection type of the most recent display. Lines before the first display heading are ignored.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC
{
    [SupportedOSPlatform("MacOS")]
    public class MACDisplayDataTypeParser : IMACDisplayDataTypeParser
    {
        private const int NEW_DISPLAY_SPACE_COUNT = 8;
        private readonly IProcessHelper _processHelper;

        public MACDisplayDataTypeParser(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            this._processHelper = processHelper;
        }

        public IEnumerable<MACDisplayDataType> GetDisplays()
        {
            var displays = new List<MACDisplayDataType>();
            MACDisplayDataType? currentItem = null;
            this._processHelper.LaunchProcess("system_profiler", "SPDisplaysDataType", -1, out var output, out _, out _, new Dictionary<string, string> { { "LANG", "C" } }, default!);
            var lines = output.Split('\n');            

            for (int i = 0; i < lines.Length; i++)
            {                
                var currentLine = lines[i];                

                // Only exactly 8 leading spaces count as a heading; deeper or shallower lines fall
                // through to the property checks.
                if (currentLine.TakeWhile(c => c == ' ').Count() == NEW_DISPLAY_SPACE_COUNT )
                {
                    currentItem = new MACDisplayDataType();
                    // A heading like "        Name:" becomes "Name" once the trailing colon and
                    // leading spaces are removed.
                    currentItem.Name = currentLine.TrimEnd(':').TrimStart();
                    displays.Add(currentItem);
                }
                else if (currentItem != null)
                {
                    // Every line after a heading, whatever its indentation, is checked until the
                    // next heading, so a later line with the same label overwrites the earlier
                    // value.
                    var currentLineTrimmed = currentLine.Trim();

                    if(currentLineTrimmed.StartsWith("Display Type: "))
                    {
                        // Replace removes every occurrence of the label, not only the leading one.
                        currentItem.DisplayType = currentLineTrimmed.Replace("Display Type: ", string.Empty);
                    }
                    else if (currentLineTrimmed.StartsWith("Connection Type: "))
                    {
                        currentItem.ConnectionType = currentLineTrimmed.Replace("Connection Type: ", string.Empty);
                    }
                }
            }

            return displays;
        }
    }
}
