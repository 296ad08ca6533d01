/*
 * macOS-only access to launchctl services as MACLaunchCtlService records, either as the full
 * sequence or as one service looked up by name.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Services
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACLaunchctlServiceParser
    {
        IEnumerable<MACLaunchCtlService> GetAllServices();
        MACLaunchCtlService GetServiceByName(string name);
    }
}
