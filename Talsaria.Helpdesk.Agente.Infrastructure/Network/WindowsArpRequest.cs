using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Network
{
    /// <summary>
    /// On Windows the MAC address is asked with SendARP (iphlpapi), which answers from the ARP cache
    /// or sends the request itself.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [SupportedOSPlatform("Windows")]
    public class WindowsArpRequest : IArpRequest
    {
        private const int NO_ERROR = 0;

        private readonly ILogger<WindowsArpRequest> _logger;

        public WindowsArpRequest(ILogger<WindowsArpRequest> logger)
        {
            ArgumentNullException.ThrowIfNull(logger);

            _logger = logger;
        }

        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        private static extern int SendARP(uint destIp, uint srcIp, byte[] macAddress, ref int macAddressLength);

        /// <summary>
        /// Null when the address has no entry or cannot be parsed; the form is the Linux one,
        /// "0A:1B:2C:3D:4E:5F".
        /// </summary>
        public string? GetMacAddress(string ip)
        {
            string? macAddress = null;

            try
            {
                var destination = BitConverter.ToUInt32(IPAddress.Parse(ip).GetAddressBytes(), 0);
                var bytes = new byte[6];
                var length = bytes.Length;

                if (SendARP(destination, 0, bytes, ref length) == NO_ERROR && !bytes.Take(length).All(x => x == 0))
                {
                    macAddress = string.Join(":", bytes.Take(length).Select(x => x.ToString("X2")));
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, Resources.MSG_FAILED_GET_MACADDRESS, ip);
            }

            return macAddress;
        }
    }
}
