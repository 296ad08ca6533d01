/*
 * Asynchronously reports whether the session for a given client string is active.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.VNC
{
    public interface IVncSessionChecker
    {
        Task<bool> IsSessionActiveAsync(string client);
    }
}
