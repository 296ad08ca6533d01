/*
 * Lists monitors by running xdpyinfo once for each display that the base class reports. Each run
 * goes through runuser as the user name returned by ISystemInfo. Display values are checked
 * against a character whitelist before being placed into the command string. From each run's
 * output, the "name of display:" line sets the current display name, and each following "vendor
 * string:" line adds a Monitor with that name and vendor.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Monitor = Talsaria.Helpdesk.Agente.Domain.Model.Linux.Monitor;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux
{
    public class XdpyInfoParser : BaseDisplaysDirectoryInfo, IXdpyinfoParser
    {
        private const string DISPLAY_HEADER = "name of display:";
        private const string VENDOR_HEADER = "vendor string:";
        /// <summary>
        /// This regex allows only letters, digits, dot, underscore and hyphen, because each display
        /// value is inserted into the command string passed to runuser -c.
        /// </summary>
        private static readonly Regex SafeDisplayRegex = new("^[A-Za-z0-9._-]+$");

        private readonly IProcessHelper _processHelper;
        private readonly ISystemInfo _systemInfo;

        public XdpyInfoParser(IProcessHelper processHelper, IFileSystem fileSystem, ISystemInfo systemInfo) : base(fileSystem)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            ArgumentNullException.ThrowIfNull(systemInfo, nameof(systemInfo));

            _systemInfo = systemInfo;
            _processHelper = processHelper;
        }

        public async Task<IEnumerable<Monitor>> ListMonitorsAsync()
        {
            var result = new List<Monitor>();
            var displays = GetDisplays();
            // The user name returned here is passed to runuser -l, so xdpyinfo runs under that
            // user's login.
            var xorg = await _systemInfo.GetUserNameAsync();
            var env = new Dictionary<string, string>
            {
                { "LANG", "en_US.UTF-8" }
            };
            foreach (var display in displays)
            {
                if (display == null || !SafeDisplayRegex.IsMatch(display))
                {
                    continue;
                }

                // A colon is prepended to the display value, so "0" is passed as "-display :0".
                _processHelper.LaunchProcess("runuser", $"-l {xorg} -c \"xdpyinfo -display :{display}\"", -1, out string xdpyInfoResult, out _, out _, env);
                var lines = xdpyInfoResult.Split('\n');
                // The name is reset for each display, so a vendor line is recorded only after that
                // display's own name line has been seen.
                string displayName = string.Empty;
                foreach (var line in lines)
                {
                    if (line.StartsWith(DISPLAY_HEADER))
                    {
                        displayName = line[DISPLAY_HEADER.Length..].Trim();
                    }

                    // Each vendor line that follows a name line adds one Monitor. If there is no
                    // name line, the display adds nothing.
                    if (line.StartsWith(VENDOR_HEADER) && !string.IsNullOrEmpty(displayName))
                    {
                        var vendor = line[VENDOR_HEADER.Length..].Trim();
                        result.Add(new Monitor(displayName, vendor));
                    }
                }
            }

            return result;
        }
    }
}
