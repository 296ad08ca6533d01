using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Trigger
{
    /// <summary>
    /// Holds one processor per action and runs the action's processor.
    /// </summary>
    public interface ITriggerProcessorManager
    {
        void SetHandler(GatilhoAcao action, ITriggerProcessor handler);
        bool ClearHandler(GatilhoAcao action, ITriggerProcessor handler);
        /// <summary>
        /// Returns false when the action has no processor or its processor failed.
        /// </summary>
        Task<bool> ProcessAsync(GatilhoAcao action, string serviceName, GatilhoMonitoramento trigger, TipoExtensaoScript? extensao, string script);
    }
}
