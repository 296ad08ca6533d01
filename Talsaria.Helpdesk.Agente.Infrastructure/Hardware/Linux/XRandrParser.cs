/*
 * Collects Linux screen information by running xrandr as the logged-in user for each display the
 * base class finds, and parsing its text output. Each "Screen N:" line starts a new
 * XRandrDisplayInfo holding the screen number and current resolution. Every later line that does
 * not contain "connected" is read as a mode line with a size and a refresh rate. Results from all
 * displays are flattened into one sequence.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.IO.Abstractions;
using System.Text.RegularExpressions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using System.Collections.Generic;
using System.Globalization;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux
{
    public class XRandrParser : BaseDisplaysDirectoryInfo, IXRandrParser
    {
        private readonly IProcessHelper _processHelper;
        private readonly ISystemInfo _systemInfo;

        public XRandrParser(IProcessHelper processHelper, ISystemInfo systemInfo, IFileSystem fileSystem)
            : base(fileSystem)
        {
            ArgumentNullException.ThrowIfNull(processHelper);
            ArgumentNullException.ThrowIfNull(systemInfo);
            _systemInfo = systemInfo;
            _processHelper = processHelper;
        }

        public IEnumerable<XRandrDisplayInfo> GetDisplaysInfo()
        {
            // SelectMany is lazy, so xrandr runs only when the result is enumerated, once per
            // display per enumeration.
            return GetDisplays().SelectMany(x => GetDisplay(x));
        }

        private IEnumerable<XRandrDisplayInfo> GetDisplay(string display)
        {
            string displayName = null;
            string currentResolution = null;
            var resolutions = new List<XrandrDisplayInfoResolution>();

            // LANG=C keeps xrandr output in the untranslated format this parser matches.
            var env = new Dictionary<string, string>
            {
                {"LANG", "C"}
            };

            List<XRandrDisplayInfo> result = new();

            // A display name with characters other than letters, digits, dot, underscore or hyphen
            // returns an empty list before the name is put into the shell command line.
            if (string.IsNullOrEmpty(display) || !Regex.IsMatch(display, @"^[0-9A-Za-z._-]+$"))
            {
                return result;
            }

            // .Result blocks the calling thread until the user name is available.
            var loggedUser = _systemInfo.GetUserNameAsync().Result;
            // Only standard output is parsed; error output and exit status are discarded.
            _processHelper.LaunchProcess("runuser", $"-l {loggedUser} -c \"xrandr -display :{display}\"", -1, out string output, out string _, out _, env);

            var xrandrOutput = output.Split('\n', StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < xrandrOutput.Length; i++)
            {
                var currentLine = xrandrOutput[i].Trim();
                if (currentLine.StartsWith("Screen "))
                {
                    // Stores the screen collected so far before starting the next one; before the
                    // first screen the name is null and nothing is added.
                    AddDisplayInfo(displayName, currentResolution, resolutions, result);
                    displayName = null;
                    resolutions = new List<XrandrDisplayInfoResolution>();
                    (displayName, currentResolution) = ExtractDisplayNameAndResolution(currentLine);
                }
                else if (!currentLine.Contains("connected") && !currentLine.Contains("disconnected"))
                {
                    // Every remaining line is parsed as a mode line and needs at least two
                    // space-separated fields with a numeric second field, or parsing throws.
                    AddResolution(currentLine, resolutions);
                }
            }

            // Stores the last screen, since no later "Screen" line triggered its addition.
            if (displayName != null)
            {
                AddDisplayInfo(displayName, currentResolution, resolutions, result);
            }

            return result;
        }

        private void AddDisplayInfo(string displayName, string currentResolution, List<XrandrDisplayInfoResolution> resolutions, List<XRandrDisplayInfo> listToAdd)
        {
            if (displayName != null)
            {
                listToAdd.Add(new XRandrDisplayInfo(displayName, currentResolution, resolutions));
            }
        }

        /// <summary>
        /// For "1920x1080  60.00*+  59.94", trimming '*' and '+' gives the size "1920 x 1080" and
        /// the rate 60.00; only the first rate on the line is kept. A new NumberFormatInfo already
        /// uses '.' as its number decimal separator, so parsing does not depend on the current
        /// culture.
        /// </summary>
        private void AddResolution(string line, List<XrandrDisplayInfoResolution> resolutions)
        {
            NumberFormatInfo decimalFormat = new NumberFormatInfo { CurrencyDecimalSeparator = "." };
            var resolutionArray = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim(new char[] { '*', '+' })).ToArray();
            var resolution = resolutionArray[0].Replace("x", " x ");
            float refreshRate = Convert.ToSingle(resolutionArray[1], decimalFormat);
            resolutions.Add(new XrandrDisplayInfoResolution(resolution, refreshRate));
        }

        /// <summary>
        /// "Screen 0: minimum 320 x 200, current 1920 x 1080, maximum 8192 x 8192" gives ("0",
        /// "1920 x 1080"). A line that does not match yields two empty strings, and because an
        /// empty name is not null, that screen is still recorded.
        /// </summary>
        private (string, string) ExtractDisplayNameAndResolution(string line)
        {
            (string, string) result = (string.Empty, string.Empty);
            var rgx = new Regex(@"Screen (\d{1,}): .*, current (.*), .*$");
            Match match = rgx.Match(line);
            if (match.Success && match.Groups.Count > 2)
            {
                result.Item1 = match.Groups[1].Value;
                result.Item2 = match.Groups[2].Value;
            }
            return result;
        }
    }
}
