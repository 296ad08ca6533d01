/*
 * Trigger processor that restarts a Windows service by starting it, and reports failures through
 * logs and an alert instead of throwing.
 */
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Logging;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Trigger
{
    [SupportedOSPlatform("Windows")]
    public class WindowsRestartServiceTriggerProcessor : BaseTriggerProcessor
    {
        private readonly IWindowsServiceManager _windowsServiceManager;
        public WindowsRestartServiceTriggerProcessor(
            IAlertAPI alertAPI,
            IWindowsServiceManager windowsServiceManager,
            ILogger<WindowsRestartServiceTriggerProcessor> logger) : base(alertAPI, logger)
        {
           ArgumentNullException.ThrowIfNull(windowsServiceManager, nameof(windowsServiceManager));
            _windowsServiceManager = windowsServiceManager;
        }

        /// <summary>
        /// Only serviceName is used; the trigger, extension and script parameters are ignored.
        /// StartService receives the service name and the value 60.
        /// </summary>
        protected override async Task PerformTrigger(string serviceName, GatilhoMonitoramento trigger, TipoExtensaoScript? extension = null, string script = null)
        {
            try
            {
                _windowsServiceManager.StartService(serviceName, 60);
                Logger.LogInformation(Resources.MSG_SERVICE_RESTARTED_SUCCESSFULLY, serviceName);
            }
            catch (Exception ex)
            {
                // The exception goes to LogErrorAndSaveToDB, then an error alert of type
                // ServicoParado is sent. Nothing is rethrown, so the caller sees a completed task
                // either way.
                await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_TO_RESTART_SERVICE);
                Logger.LogInformation(Resources.MSG_COULD_NOT_RESTART_SERVICE, serviceName);
                await SendAlert(ex.Message, "Erro ao reiniciar serviço", GravidadeAlerta.Erro, TipoAlerta.ServicoParado);
            }
        }
    }
}
