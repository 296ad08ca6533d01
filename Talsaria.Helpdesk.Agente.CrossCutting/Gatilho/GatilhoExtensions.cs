/*
 * Registers the trigger processors and a factory that builds a TriggerProcessorManager, mapping
 * each GatilhoAcao to its processor. The three common actions are the same on every OS, while the
 * restart and script actions are chosen by the running platform, first in registration and again
 * inside the factory.
 */
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Trigger;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Gatilho
{
    [ExcludeFromCodeCoverage]
    public static class GatilhoExtensions
    {
        public static IServiceCollection AddGatilhoHandlers(this IServiceCollection services)
        {
            // Registered as concrete types rather than interfaces so the factory below can resolve
            // each one by its own type.
            services.AddTransient<CreateCallTriggerProcessor>();
            services.AddTransient<SendEmailTriggerProcessor>();
            services.AddTransient<SendAlertTriggerProcessor>();

            // macOS reuses the Linux script processor. On any other OS no restart or script
            // processor is registered.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                services.AddTransient<WindowsRestartServiceTriggerProcessor>();
                services.AddTransient<WindowsRunScriptTriggerProcessor>();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                services.AddTransient<LinuxRestartServiceTriggerProcessor>();
                services.AddTransient<LinuxRunScriptTriggerProcessor>();
            }
            else if(RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                services.AddTransient<MACRestartServiceTriggerProcessor>();
                services.AddTransient<LinuxRunScriptTriggerProcessor>();
            }

            //Handlers
            services.AddTransient<ITriggerProcessorManager>(s =>
            {
                //Por causa do DisconectChannel
                var alertAPI = s.GetRequiredService<IAlertAPI>();

                // Built by hand at every resolution, since the registration is transient, so each
                // consumer gets its own manager with its own handler map.
                var triggerController = new TriggerProcessorManager(s.GetRequiredService<Microsoft.Extensions.Logging.ILogger<TriggerProcessorManager>>());
                // SetHandler binds one action to one processor; the actions bound here are
                // available on every platform.
                triggerController.SetHandler(GatilhoAcao.EnviarAlerta, s.GetRequiredService<SendAlertTriggerProcessor>());
                triggerController.SetHandler(GatilhoAcao.CriarChamado, s.GetRequiredService<CreateCallTriggerProcessor>());
                triggerController.SetHandler(GatilhoAcao.EnviarEmail, s.GetRequiredService<SendEmailTriggerProcessor>());

                // This branch must match the registration branch above: GetRequiredService throws
                // for any processor type that was not registered.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    triggerController.SetHandler(GatilhoAcao.Reiniciar, s.GetRequiredService<WindowsRestartServiceTriggerProcessor>());
                    triggerController.SetHandler(GatilhoAcao.UtilizarScript, s.GetRequiredService<WindowsRunScriptTriggerProcessor>());
                }
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    triggerController.SetHandler(GatilhoAcao.Reiniciar, s.GetRequiredService<LinuxRestartServiceTriggerProcessor>());
                    triggerController.SetHandler(GatilhoAcao.UtilizarScript, s.GetRequiredService<LinuxRunScriptTriggerProcessor>());
                }
                else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                {
                    // On a platform that is none of the three, Reiniciar and UtilizarScript get no
                    // handler at all.
                    triggerController.SetHandler(GatilhoAcao.Reiniciar, s.GetRequiredService<MACRestartServiceTriggerProcessor>());
                    triggerController.SetHandler(GatilhoAcao.UtilizarScript, s.GetRequiredService<LinuxRunScriptTriggerProcessor>());
                }

                return triggerController;
            });

            return services;
        }
    }
}
