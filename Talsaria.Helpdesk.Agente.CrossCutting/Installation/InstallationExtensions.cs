/*
 * Chooses the IInstallationChecker implementation by the OS the process runs on at registration
 * time.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Installation;
using Talsaria.Helpdesk.Agente.Infrastructure.Installation;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Installation
{
    [ExcludeFromCodeCoverage]
    public static class InstallationExtensions
    {
        public static IServiceCollection AddInstallationChecker(this IServiceCollection services)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                services.AddTransient<IInstallationChecker, WindowsInstallationChecker>();
            }
            else
            {
                // Any non-Windows OS, macOS included, gets NoInstallationChecker. Both branches
                // are transient, so each resolution builds a new checker.
                services.AddTransient<IInstallationChecker, NoInstallationChecker>();
            }

            return services;
        }
    }
}
