/*
 * Resolves an IP to a MAC address on macOS by running "arp -an" through the process helper. It
 * parses each output line into an IP-to-MAC table, then picks the entry for the requested IP. The
 * table is rebuilt on every call, so each lookup starts a new process.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Network
{
    [SupportedOSPlatform("MacOS")]
    public class MACArpRequest : IArpRequest
    {
        private readonly IProcessHelper _processHelper;

        public MACArpRequest(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper);

            _processHelper = processHelper;
        }

        public string? GetMacAddress(string ip)
        {
            string? macAddress = null;
            Dictionary<string, string?> arpTable = GetArpTable();

            // The match is an exact string comparison against the IP text as arp prints it.
            if (arpTable.ContainsKey(ip))
            {
                macAddress = arpTable[ip];
            }

            return macAddress;
        }

        private Dictionary<string, string?> GetArpTable()
        {
            Dictionary<string, string?> arpEntries = new();

            _processHelper.LaunchProcess("arp", "-an", -1, out string output, out _, out _);

            Regex regex = new Regex(@"\? \((.*)\) at (([0-9a-fA-F]{1,2}:?){6}) on .*");
            var lines = output.Split('\n');
            foreach (string line in lines)
            {
                Match match = regex.Match(line);
                if (match.Success && match.Groups.Count > 2)
                {
                    string ip = match.Groups[1].Value;
                    string macAddress = NormalizeMacAddress(match.Groups[2].Value);
                    // If an IP appears on several lines, the last one wins.
                    arpEntries[ip] = macAddress;
                }
            }

            return arpEntries;
        }

        private string NormalizeMacAddress(string mac)
        {
            // arp drops leading zeros, so each part is padded to two digits before upper-casing:
            // "a:1b:c:0:d:e" becomes "0A:1B:0C:00:0D:0E".
            return string.Join(':', mac.Split(':').Select(x => x.PadLeft(2, '0'))).ToUpper();
        }
    }
}
