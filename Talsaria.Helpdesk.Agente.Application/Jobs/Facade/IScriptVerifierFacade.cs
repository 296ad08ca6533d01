using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    /// <summary>
    /// Runs the device's scheduled scripts that are due.
    /// </summary>
    public interface IScriptVerifierFacade
    {
        /// <summary>
        /// Completes when every script run has finished.
        /// </summary>
        Task VerifyScripts(GatilhoDispositivoScriptDTO scripts);
    }
}
