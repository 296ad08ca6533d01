/*
 * Linux-only contract that yields the routing table as a sequence of LinuxRoute entries.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Routes
{
    [SupportedOSPlatform("Linux")]
    public interface ILinuxRouteParser
    {
        IEnumerable<LinuxRoute> GetRoutes();
    }
}
