/*
 * Describes an address segment with 32-bit uint values for the broadcast address, network address
 * and host count, and enumerates the host addresses.
 */
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Network
{
    public interface IIPSegment
    {
        uint BroadcastAddress { get; }
        uint NetworkAddress { get; }
        uint NumberOfHosts { get; }
        IEnumerable<uint> Hosts();
    }
}
