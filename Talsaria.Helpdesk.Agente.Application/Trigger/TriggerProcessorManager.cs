/*
 * Routes a trigger action to the processor registered for it, keeping one processor per
 * GatilhoAcao. SetHandler replaces any earlier processor for the same action. ProcessAsync returns
 * false both when no processor is registered and when the processor reports failure.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Trigger
{
    public class TriggerProcessorManager : ITriggerProcessorManager
    {
        private readonly Dictionary<GatilhoAcao, ITriggerProcessor> _handlers;
        private readonly ILogger<TriggerProcessorManager> _logger;

        public TriggerProcessorManager(ILogger<TriggerProcessorManager> logger)
        {
            ArgumentNullException.ThrowIfNull(logger);
            this._logger = logger;
            this._handlers = new Dictionary<GatilhoAcao, ITriggerProcessor>();
        }

        public void SetHandler(GatilhoAcao action, ITriggerProcessor handler)
        {
            // Indexer assignment overwrites an existing entry instead of throwing on a duplicate
            // key.
            this._handlers[action] = handler;
        }

        public bool ClearHandler(GatilhoAcao action, ITriggerProcessor handler)
        {
            // Returns true only when an entry for the action existed and was removed.
            return this._handlers.Remove(action);
        }

        public async Task<bool> ProcessAsync(GatilhoAcao action, string serviceName , GatilhoMonitoramento trigger, TipoExtensaoScript? extensao, string script)
        {
            var success = false;
            // An unknown action is logged at information level and is not treated as an error.
            if (this._handlers.ContainsKey(action))
            {
                success = await this._handlers[action].ProcessTriggerAsync(serviceName, trigger, extensao, script);
            }
            else
            {
                this._logger.LogInformation(Resources.MSG_NO_HANDLERS_ASSOCIATED_FOR_ACTION, action.ToString());
            }
            return success;
        }
    }
}
