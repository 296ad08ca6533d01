/*
 * Registers the interface-state and blocker services for whichever of Windows, Linux or macOS the
 * process runs on. Any other OS gets none of them.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState;
using Talsaria.Helpdesk.Agente.Infrastructure.CurrentMachineState;

namespace Talsaria.Helpdesk.Agente.CrossCutting.MachineState;

[ExcludeFromCodeCoverage]
public static class MachineStateExtensions
{
    public static IServiceCollection AddMachineStateVerifier(this IServiceCollection services)
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            // The concrete type is registered once and both interfaces forward to it, so
            // IInterfaceBlocker and IInterfaceState share the same instance. Mapping each
            // interface to the class directly would create two instances.
            services.AddSingleton<WindowsInterfaceStateBlocker>();
            services.AddSingleton<IInterfaceBlocker>(s => s.GetRequiredService<WindowsInterfaceStateBlocker>());
            services.AddSingleton<IInterfaceState>(s => s.GetRequiredService<WindowsInterfaceStateBlocker>());

            services.AddSingleton<IInterfaceBlockerAdapter, WindowsInterfaceBlockerAdapter>();
            services.AddSingleton<IWindowsMachineState, WindowsMachineState>();
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            // Linux and macOS register no IInterfaceBlocker, and macOS also has no
            // IInterfaceState.
            services.AddSingleton<IInterfaceState, LinuxInterfaceState>();
            services.AddSingleton<IInterfaceBlockerAdapter, LinuxInterfaceBlockerAdapter>();
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
        {
            services.AddSingleton<IInterfaceBlockerAdapter, MACInterfaceBlockerAdapter>();
        }

        return services;
    }
}
