namespace Talsaria.Helpdesk.Dominio.Rede
{
    using System.Collections.Generic;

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
            _ip = ipAddress.ParseIp();
            _mask = mask.ParseIp();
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
    }
}
