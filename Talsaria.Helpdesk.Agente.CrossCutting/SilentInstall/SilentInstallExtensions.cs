using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Application.SilentInstall;
using Talsaria.Helpdesk.Agente.Application.SilentInstall.Winget;

namespace Talsaria.Helpdesk.Agente.CrossCutting.SilentInstall
{
    public static class SilentInstallExtensions
    {
        [ExcludeFromCodeCoverage]
        public static IServiceCollection AddSilentInstall(
            this IServiceCollection services
        )
        {
            // The manager is a singleton, so the Start and Stop calls below act on the same
            // instance.
            services.AddSingleton<ISilentInstallManager, SilentInstallManager>();

            // On platforms other than these three, no ISilentInstallEventProcessorHandler is
            // registered.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                services.AddSingleton<WingetInstallEventProcessor>();
                services.AddSingleton<WingetUpgradeEventProcessor>();

                // Built by a factory so the two Winget processors can be attached to the handler
                // after construction. Because the handler is a singleton, this runs once.
                services.AddSingleton<
                    ISilentInstallEventProcessorHandler>(
                    s =>
                    {
                        var logger = s.GetRequiredService<
                            ILogger<WindowsSilentInstallEventProcessorHandler>
                        >();
                        var result = new WindowsSilentInstallEventProcessorHandler(
                            s.GetRequiredService<IWindowsRegistry>(),
                            logger
                        );

                        var install = s.GetRequiredService<WingetInstallEventProcessor>();
                        var upgrade = s.GetRequiredService<WingetUpgradeEventProcessor>();

                        // Each event type maps to one processor. Any event type not added here has
                        // no processor in this handler.
                        result.Add(SilentInstallEventType.InstallWingetPackage,install);
                        result.Add(SilentInstallEventType.UpdateWingetPackage, upgrade);

                        return result;
                    }
                );
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                services
                    .AddSingleton<ISilentInstallEventProcessorHandler, NotImplementedSilentInstallEventProcessorHandler>();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                services
                    .AddSingleton<ISilentInstallEventProcessorHandler, NotImplementedSilentInstallEventProcessorHandler>();
            }

            return services;
        }

        /// <summary>
        /// Call this only after the host is built, because the manager is resolved from the root
        /// provider.
        /// </summary>
        public static IHost StartProcessSilentInstallMessages(this IHost host)
        {
            var manager = host.Services.GetRequiredService<
                ISilentInstallManager
            >();
            manager.StartProcessEvents();

            return host;
        }

        public static IHost StopProcessSilentInstallMessages(this IHost host)
        {
            var manager = host.Services.GetRequiredService<
                ISilentInstallManager
            >();
            manager.StopProcessEvents();

            return host;
        }
    }
}
