/*
 * Asynchronously removes an older VNC installation through RemoveOldVersionAsync.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.VNC
{
    public interface IOldVncUninstaller
    {
        Task RemoveOldVersionAsync();
    }
}
