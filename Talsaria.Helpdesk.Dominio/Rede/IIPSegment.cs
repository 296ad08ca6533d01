/*
 * Describes an IP segment as 32-bit addresses: network, broadcast, host count and host
 * enumeration.
 */
namespace Talsaria.Helpdesk.Dominio.Rede
{
    using System.Collections.Generic;

    public interface IIPSegment
    {
        uint BroadcastAddress { get; }

        uint NetworkAddress { get; }

        uint NumberOfHosts { get; }

        IEnumerable<uint> Hosts();
    }
}
