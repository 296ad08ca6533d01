using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen
{
    /// <summary>
    /// Windows Getscreen contract that adds start, stop, a combined install, register and configure
    /// step, shortcut removal, and an update check returning a flag with an error message.
    /// </summary>
    public interface IWindowsGetscreenOperations : IGetscreenOperations
    {
        ValueTask StartAsync();
        ValueTask StopAsync();
        ValueTask<bool> InstallAndRegisterAndConfigureAsync(string user, string computerName);
        ValueTask RemoveShortcutAsync();
        Task<(bool HasUpdate, string ErrorMessage)> HasUpdateAsync();
    }
}
