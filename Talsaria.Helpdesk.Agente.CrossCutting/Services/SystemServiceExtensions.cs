/*
 * Registers the service-management components for the running OS, all as singletons. Each platform
 * gets its own service manager, an IServiceStatusReporter and an IWindowsServiceModelAdapter that
 * maps to the shared Windows-style model. Linux and macOS also get a parser for their native
 * tool's output. Any other OS gets no registrations.
 */
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Application.SystemServices;
using Talsaria.Helpdesk.Agente.Infrastructure.Services;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Services;

[ExcludeFromCodeCoverage]
public static class SystemServiceExtensions
{
    public static IServiceCollection AddSystemServiceDependencies(this IServiceCollection services)
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            services.AddSingleton<IWindowsServiceManager, WindowsServiceManager>();
            services.AddSingleton<IServiceStatusReporter, WindowsServiceStatusReporter>();
            services.AddSingleton<IWindowsServiceModelAdapter, WindowsServiceModelAdapter>();
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            services.AddSingleton<ILinuxServiceManager, LinuxServiceManager>();
            // ISystemctlParser is registered only on Linux.
            services.AddSingleton<ISystemctlParser, SystemctlParser>();
            services.AddSingleton<IServiceStatusReporter, LinuxServiceStatusReporter>();
            services.AddSingleton<IWindowsServiceModelAdapter, LinuxWindowsServiceModelAdapter>();
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
        {
            // macOS reuses the ILinuxServiceManager interface. Code that asks for it receives
            // MACServiceManager on macOS and LinuxServiceManager on Linux.
            services.AddSingleton<ILinuxServiceManager, MACServiceManager>();
            services.AddSingleton<IServiceStatusReporter, MACServiceStatusReporter>();
            // IMACLaunchctlServiceParser is registered only on macOS.
            services.AddSingleton<IMACLaunchctlServiceParser, MACLaunchctlServiceParser>();
            services.AddSingleton<IWindowsServiceModelAdapter, MACWindowsServiceModelAdapter>();
        }

        return services;
    }
}
