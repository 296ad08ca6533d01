/*
 * Provides the shared run-and-report skeleton for trigger processors. ProcessTriggerAsync calls
 * the subclass's PerformTrigger and turns any exception into a critical alert and a false result.
 * SendAlert posts an alert DTO through the alert API and reports failure by returning false rather
 * than throwing, so subclasses can call it from their own error paths.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Trigger
{
    public abstract class BaseTriggerProcessor : ITriggerProcessor
    {
        private readonly IAlertAPI _alertAPI;
        /// <summary>
        /// Protected so subclasses log through the same instance; derived constructors pass their
        /// own typed loggers, which ILogger's covariant type parameter lets this field hold.
        /// </summary>
        protected readonly ILogger<BaseTriggerProcessor> Logger;

        public BaseTriggerProcessor(IAlertAPI alertAPI, ILogger<BaseTriggerProcessor> logger)
        {
            ArgumentNullException.ThrowIfNull(alertAPI);
            ArgumentNullException.ThrowIfNull(logger);
            this._alertAPI = alertAPI;
            this.Logger = logger;
        }

        public async Task<bool> ProcessTriggerAsync(string serviceName, GatilhoMonitoramento trigger, TipoExtensaoScript? extension, string script)
        {
            var success = false;
            try
            {
                await this.PerformTrigger(serviceName, trigger, extension, script);
                // Set only when PerformTrigger returns without throwing, so a subclass that sends
                // its own failure alert and returns normally still yields true.
                success = true;
            }
            catch (Exception ex)
            {
                var title = "Erro ao executar o gatilho no fluxo de automação/monitoramento";
                // Only the exception message goes into the alert, not the stack trace.
                await this.SendAlert(ex.Message, title, GravidadeAlerta.Critical, TipoAlerta.ErroGatilhoAutomacao);
            }
            return success;
        }

        protected async Task<bool> SendAlert(string description, string title, GravidadeAlerta gravity, TipoAlerta type)
        {
            try
            {
                this.Logger.LogDebug(Resources.MSG_ALERT_SENT, description);
                await this._alertAPI.SendAlertAsync(new AlertaDTO
                {
                    alerta_tipo_id = type,
                    titulo = title,
                    descricao = description,
                    gravidade_id = gravity
                });
            }
            catch (Exception ex)
            {
                await this.Logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_SENT_ALERT_TO_API);
                // Alert failures are logged and swallowed, so a failing alert API cannot break the
                // caller's error handling.
                return false;
            }
            return true;
        }

        protected abstract Task PerformTrigger(string serviceName, GatilhoMonitoramento trigger, TipoExtensaoScript? extension, string script);
    }
}
