/*
 * Adds the PowerShell session manager and session factory to the container, but only on Windows.
 * On any other OS the collection is returned unchanged.
 */
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Powershell.Interfaces;
using Talsaria.Helpdesk.Agente.Infrastructure.Powershell;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Powershell;

[ExcludeFromCodeCoverage]
public static class PowershellExtensions
{
    public static IServiceCollection AddPowershell(this IServiceCollection serviceCollection)
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            // These are singletons, so one session manager and one factory are shared for the
            // container's lifetime.
            serviceCollection.AddSingleton<IPowershellMultiSessionManager, PowershellMultisessionManager>();
            serviceCollection.AddSingleton<IPowershellSessionFactory, PowershellSessionFactory>();
        }

        return serviceCollection;
    }
}
