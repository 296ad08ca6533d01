using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Interfaces
{
    /// <summary>
    /// Keeps several PowerShell sessions, each started from a connection and stopped by its id.
    /// </summary>
    public interface IPowershellMultiSessionManager
    {
        void StartSession(PowershellConnection powershellConnection);
        void StopSession(string id);
    }
}
