/*
 * Looks up the MAC address for an IP through the ArpLookup library and formats it as upper-case,
 * colon-separated hex. It returns null when there is no entry or the lookup fails, logging any
 * exception instead of throwing.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Network
{
    [ExcludeFromCodeCoverage]
    public class LinuxArpRequest : IArpRequest
    {
        private readonly ILogger<LinuxArpRequest> _logger;

        public LinuxArpRequest(ILogger<LinuxArpRequest> logger)
        {
            ArgumentNullException.ThrowIfNull(logger);

            _logger = logger;
        }

        public string? GetMacAddress(string ip)
        {
            string? macAddress = null;

            try
            {
                // IPAddress.Parse throws on malformed input; that is caught below and logged, and
                // null is returned.
                PhysicalAddress? physicalAddress = ArpLookup.Arp.Lookup(IPAddress.Parse(ip));
                if (physicalAddress is not null)
                {
                    byte[] bytes = physicalAddress.GetAddressBytes();
                    // An all-zero hardware address is treated as no entry, so macAddress stays
                    // null.
                    if (!bytes.All(x => x == 0))
                    {
                        string[] hexValues = new string[bytes.Length];
                        for (int i = 0; i < bytes.Length; i++)
                        {
                            hexValues[i] = bytes[i].ToString("x2");
                        }
                        // Each byte becomes two lower-case hex digits, then the joined string is
                        // upper-cased: bytes 0x0a, 0x1b, 0x02 give "0a:1b:02", then "0A:1B:02".
                        macAddress = string.Join(":", hexValues).ToUpper();
                    }
                }
            }
            catch (Exception ex)
            {
                // The IP is passed as the message argument, so the log shows which address failed.
                _logger.LogError(ex, Resources.MSG_FAILED_GET_MACADDRESS, ip);
            }

            return macAddress;
        }
    }
}
