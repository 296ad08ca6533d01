using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Routes
{
    /// <summary>
    /// Parses the macOS routing table.
    /// </summary>
    [SupportedOSPlatform("MacOS")]
    public interface IMACRouteParser
    {
        IEnumerable<MACRoute> GetRoutes();
    }
}
