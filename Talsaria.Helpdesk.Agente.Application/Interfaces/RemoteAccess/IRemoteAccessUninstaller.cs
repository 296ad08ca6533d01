using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess
{
    /// <summary>
    /// Asynchronously removes the installed remote-access software.
    /// </summary>
    public interface IRemoteAccessUninstaller
    {
        Task UninstallRemoteAccessAsync();
    }
}
