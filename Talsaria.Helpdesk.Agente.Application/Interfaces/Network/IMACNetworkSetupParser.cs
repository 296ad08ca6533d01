/*
 * macOS-only contract that returns MACNetworkSetupPriority entries; the platform analyzer warns
 * when it is called from other platforms.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Network
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACNetworkSetupParser
    {
        IEnumerable<MACNetworkSetupPriority> GetNetworkPriorities();
    }
}
