/*
 * Handles the send-email trigger by setting the trigger's default action to EnviarEmail and
 * passing it to the device trigger API. It logs through its own typed logger field, which holds
 * the same instance given to the base class. The debug message is written only after the API call
 * returns, and API exceptions go to ProcessTriggerAsync.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Trigger
{
    public class SendEmailTriggerProcessor : BaseTriggerProcessor
    {
        private readonly IDeviceTriggerAPI _deviceTriggerAPI;
        private readonly ILogger<SendEmailTriggerProcessor> _logger;

        public SendEmailTriggerProcessor(IAlertAPI alertAPI, IDeviceTriggerAPI deviceTriggerAPI, ILogger<SendEmailTriggerProcessor> logger) : base(alertAPI, logger)
        {
            this._deviceTriggerAPI = deviceTriggerAPI;
            this._logger = logger;
        }

        protected override async Task PerformTrigger(string serviceName, GatilhoMonitoramento trigger, TipoExtensaoScript? extension, string script)
        {
            // The caller's trigger object is changed in place before being sent.
            trigger.gatilho_acao_padrao_id = GatilhoAcao.EnviarEmail;
            await this._deviceTriggerAPI.ExecuteTriggerAsync(trigger);
            this._logger.LogDebug(Resources.MSG_RUNNING_SEND_EMAIL_TRIGGER);
        }
    }
}
