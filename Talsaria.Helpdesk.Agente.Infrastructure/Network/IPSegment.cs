using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using System.Collections.Generic;
using System.Net;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Network
{
    /// <summary>
    /// The IPv4 network that an address and its mask belong to, with addresses as uint in network
    /// order (192.168.0.1 is 0xC0A80001).
    /// </summary>
    public class IPSegment : IIPSegment
    {
        private readonly uint _ip;
        private readonly uint _mask;

        public IPSegment(string ipAddress, string mask)
        {
            _ip = ToUInt(ipAddress);
            _mask = ToUInt(mask);
        }

        public uint NetworkAddress => _ip & _mask;

        public uint BroadcastAddress => NetworkAddress | ~_mask;

        /// <summary>
        /// The addresses between the network and broadcast addresses: 254 for a /24, none for a /31
        /// or /32.
        /// </summary>
        public uint NumberOfHosts => BroadcastAddress - NetworkAddress > 1 ? BroadcastAddress - NetworkAddress - 1 : 0;

        public IEnumerable<uint> Hosts()
        {
            for (uint host = NetworkAddress + 1; host < BroadcastAddress; host++)
            {
                yield return host;
            }
        }

        /// <summary>
        /// 3232235521 gives "192.168.0.1".
        /// </summary>
        public static string ToIpString(uint address)
        {
            return $"{address >> 24}.{(address >> 16) & 0xFF}.{(address >> 8) & 0xFF}.{address & 0xFF}";
        }

        /// <summary>
        /// Throws FormatException for anything but a dotted IPv4 address.
        /// </summary>
        private static uint ToUInt(string address)
        {
            var bytes = IPAddress.Parse(address).GetAddressBytes();
            if (bytes.Length != 4)
            {
                throw new System.FormatException(address);
            }

            return ((uint)bytes[0] << 24) | ((uint)bytes[1] << 16) | ((uint)bytes[2] << 8) | bytes[3];
        }
    }
}
