/*
 * Runs "displayplacer list" and collects every display mode line it prints as a
 * MACDisplayPlacerResolution. Each record holds the resolution text, the refresh rate and the
 * colour depth. Lines that don't start with "mode", or that don't fit the pattern, are skipped.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC
{
    public class MACDisplayPlacerResolutionParser : IMACDisplayPlacerResolutionParser
    {
        private const string TOOL_NAME = "displayplacer";
        private readonly IProcessHelper _processHelper;

        public MACDisplayPlacerResolutionParser(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            this._processHelper = processHelper;
        }

        public IEnumerable<MACDisplayPlacerResolution> GetResolutions()
        {
            // mode 77: res:2560x1440 hz:60 color_depth:8
            var regex = new Regex(@"mode \d+: res:(\d+x\d+) hz:(\d+) color_depth:(\d+).*");
            var resolutions = new List<MACDisplayPlacerResolution>();

            // No environment overrides are passed here, and stderr and the exit code are
            // discarded.
            this._processHelper.LaunchProcess(TOOL_NAME, $"list", -1, out var output, out var _, out var _, default!, default!);
            var lines = output.Split('\n').Select(x => x.Trim());            
            
            foreach (var line in lines)
            {                
                // A trimmed line that starts with "mode" but does not fit the pattern gives no
                // entry rather than an error.
                if (line.StartsWith("mode"))
                {
                    var match = regex.Match(line);

                    if (match.Success && match.Groups.Count > 3)
                    {
                        var res = match.Groups[1].Value;
                        // The groups hold only digits, so these parses get clean numbers: the
                        // commented sample yields res "2560x1440", hz 60 and colorDepth 8.
                        var hz = uint.Parse(match.Groups[2].Value);
                        var colorDepth = uint.Parse(match.Groups[3].Value);
                        var displayPlacerResolution = new MACDisplayPlacerResolution(res, hz,colorDepth);
                        resolutions.Add(displayPlacerResolution);
                    }
                }
            }

            return resolutions;
        }
    }
}
