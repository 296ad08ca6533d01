/*
 * Reads the macOS network service order by running "networksetup -listnetworkserviceorder" through
 * the process helper. After one header line, the output repeats in groups of three lines: a
 * service line like "(1) Wi-Fi" or "(*) Wi-Fi", a device line like "(Hardware Port: Wi-Fi, Device:
 * en0)", and a blank separator. Each group becomes one priority entry, numbered from 1 in output
 * order.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Network
{
    /// <summary>
    /// Parser for default network interface(s) order and info on MacOS.
    /// The first line of the information is a header, with info that can be skipped.
    /// All the required information is on the remaining 3n+1 and 3n+2 lines.
    /// </summary>
    [SupportedOSPlatform("MacOS")]
    public class MACNetworkSetupParser : IMACNetworkSetupParser
    {
        /// <summary>
        /// Number of leading lines skipped before the first service group.
        /// </summary>
        private const int HEADER_LINES = 1;
        /// <summary>
        /// Service line, device line and blank separator; only the first two are parsed.
        /// </summary>
        private const int LINES_GROUP_SIZE = 3;
        private readonly IProcessHelper _processHelper;

        public MACNetworkSetupParser(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper);

            _processHelper = processHelper;
        }

        public IEnumerable<MACNetworkSetupPriority> GetNetworkPriorities()
        {
            int priorityPos = 0;
            string[] lines = GetServiceOrderOutput();
            var items = new List<MACNetworkSetupPriority>();

            // Each pass reads lines nLine and nLine + 1, so the group's separator line is never
            // parsed.
            for (int nLine = HEADER_LINES; nLine < lines.Length; nLine += LINES_GROUP_SIZE)
            {
                string serviceName = string.Empty, hardwarePort = string.Empty, device = string.Empty;
                bool enabled = false;
                // A line that fails to match leaves the defaults: empty strings and enabled =
                // false.
                ParseServiceInfo(lines[nLine], ref serviceName, ref enabled);
                ParseDeviceInfo(lines[nLine + 1], ref hardwarePort, ref device);
                // The counter is incremented before the add, so the first service gets priority 1.
                priorityPos++;
                items.Add(new MACNetworkSetupPriority(priorityPos, serviceName, enabled, hardwarePort, device));
            }

            return items;
        }

        private void ParseServiceInfo(string line, ref string serviceName, ref bool enabled)
        {
            Match match = Regex.Match(line, @"\((.*)\) (.*)");
            if (match.Success && match.Groups.Count > 2)
            {
                // "(*)" marks a disabled service; any other marker, such as "(1)", counts as
                // enabled. For "(2) Ethernet" this gives enabled = true and serviceName
                // "Ethernet".
                enabled = match.Groups[1].Value != "*";
                serviceName = match.Groups[2].Value;
            }
        }

        private void ParseDeviceInfo(string line, ref string hardwarePort, ref string device)
        {
            Match match = Regex.Match(line, @"\(Hardware Port: (.*), Device: (.*)\)");
            if (match.Success && match.Groups.Count > 2)
            {
                hardwarePort = match.Groups[1].Value;
                device = match.Groups[2].Value;
            }
        }

        private string[] GetServiceOrderOutput()
        {
            _processHelper.LaunchProcess("networksetup", "-listnetworkserviceorder", -1, out string output, out _, out _);

            // Trimming drops the final newline, so no trailing empty line is left to start an
            // extra group.
            return output.Trim().Split('\n');
        }
    }
}
