/*
 * Handles the create-call trigger by setting the trigger's default action to CriarChamado and
 * forwarding it to the device trigger API, which does the actual work. Exceptions from the API
 * propagate to ProcessTriggerAsync, which alerts and returns false.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Trigger
{
    public class CreateCallTriggerProcessor : BaseTriggerProcessor
    {
        private readonly IDeviceTriggerAPI _deviceTriggerAPI;

        public CreateCallTriggerProcessor(IAlertAPI alertAPI, IDeviceTriggerAPI deviceTriggerAPI, ILogger<CreateCallTriggerProcessor> logger) : base(alertAPI, logger)
        {
            ArgumentNullException.ThrowIfNull(deviceTriggerAPI);
            this._deviceTriggerAPI = deviceTriggerAPI;
        }

        protected override async Task PerformTrigger(string serviceName, GatilhoMonitoramento trigger, TipoExtensaoScript? extension, string script)
        {
            // The caller's trigger object is modified, so the caller sees the changed action id
            // after the call.
            trigger.gatilho_acao_padrao_id = GatilhoAcao.CriarChamado;
            this.Logger.LogDebug(Resources.MSG_RUNNING_CREATE_CALL_TRIGGER);
            await this._deviceTriggerAPI.ExecuteTriggerAsync(trigger);
        }
    }
}
