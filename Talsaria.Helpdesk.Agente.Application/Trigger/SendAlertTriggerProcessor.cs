/*
 * Reports a stopped service by sending a Warning-level ServicoParado alert whose description
 * includes the service name; the extension and script arguments are ignored. SendAlert's return
 * value is discarded, so a failed alert still lets ProcessTriggerAsync report success.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Trigger
{
    public class SendAlertTriggerProcessor : BaseTriggerProcessor
    {
        public SendAlertTriggerProcessor(IAlertAPI alertAPI, ILogger<SendAlertTriggerProcessor> logger) : base(alertAPI, logger) { }

        protected override async Task PerformTrigger(string serviceName, GatilhoMonitoramento gatilhoMonitoramento, TipoExtensaoScript? extension, string script)
        {
            this.Logger.LogDebug(Resources.MSG_RUNNING_SEND_ALERT_TRIGGER);
            await this.SendAlert(string.Format("O serviço {0} está parado.", serviceName), "Serviço parado", GravidadeAlerta.Warning, TipoAlerta.ServicoParado);
        }
    }
}
