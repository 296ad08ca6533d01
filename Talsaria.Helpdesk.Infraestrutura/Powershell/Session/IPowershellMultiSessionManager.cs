/*
 * Contract that starts a session from a PowershellConnection and stops a session by its string id.
 */
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Infraestrutura.Powershell.Session
{
    public interface IPowershellMultiSessionManager
    {
        void StartSession(PowershellConnection powershellConnection);
        void StopSession(string id);
    }
}
