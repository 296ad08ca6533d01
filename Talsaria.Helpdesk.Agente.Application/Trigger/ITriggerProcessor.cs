using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Trigger
{
    /// <summary>
    /// Runs one monitoring action (restart, script, alert, e-mail, call) for a service.
    /// </summary>
    public interface ITriggerProcessor
    {
        /// <summary>
        /// Returns true when the action ran without throwing.
        /// </summary>
        Task<bool> ProcessTriggerAsync(string serviceName, GatilhoMonitoramento trigger, TipoExtensaoScript? extension, string script);
    }
}
