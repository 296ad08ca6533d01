/*
 * Implements the Linux service manager interface with no effect. Listing yields an empty sequence,
 * and every restart request returns true without running any command.
 */
using System.Diagnostics.CodeAnalysis;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Services;

[ExcludeFromCodeCoverage]
public class MACServiceManager : ILinuxServiceManager
{
    public IEnumerable<SystemctlInfo> ListServices()
    {
        return Enumerable.Empty<SystemctlInfo>();
    }

    public bool RestartService(string serviceName)
    {
        return true;
    }
}
