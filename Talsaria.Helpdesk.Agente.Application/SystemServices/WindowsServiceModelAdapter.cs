/*
 * Passes Windows service listing straight through to the Windows service manager, giving Windows
 * the same adapter interface that the Linux and macOS classes implement by translation.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.SystemServices
{
    public class WindowsServiceModelAdapter : IWindowsServiceModelAdapter
    {
        private readonly IWindowsServiceManager _windowsServiceManager;

        public WindowsServiceModelAdapter(IWindowsServiceManager windowsServiceManager)
        {
            ArgumentNullException.ThrowIfNull(windowsServiceManager);

            _windowsServiceManager = windowsServiceManager;
        }

        public ValueTask<IEnumerable<WindowsServiceModel>> GetServicesAsync()
        {
            // Returns the manager's ValueTask as is, without awaiting it.
            return _windowsServiceManager.GetServicesAsync();
        }
    }
}
