/*
 * Presents systemd units in the Windows service model so shared code can list services on Linux.
 * The unit name fills both name slots, Running maps to Iniciado, every other sub-state maps to
 * Parado, and the start type is always Desativado.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.SystemServices
{
    public class LinuxWindowsServiceModelAdapter : IWindowsServiceModelAdapter
    {
        private readonly ILinuxServiceManager _linuxServiceManager;

        public LinuxWindowsServiceModelAdapter(ILinuxServiceManager linuxServiceManager)
        {
            ArgumentNullException.ThrowIfNull(linuxServiceManager);

            _linuxServiceManager = linuxServiceManager;
        }

        public ValueTask<IEnumerable<WindowsServiceModel>> GetServicesAsync()
        {
            // Completes synchronously; the unit list is fetched here, but the Select projection
            // runs only when the result is enumerated.
            return ValueTask.FromResult(_linuxServiceManager.ListServices()
                .Select(x => new WindowsServiceModel(x.Unit, x.Description, x.Unit, x.Path, x.Sub == SystemctlSubState.Running ? StatusServiceWindows.Iniciado : StatusServiceWindows.Parado, TipoInicializacao.Desativado, null)));
        }
    }
}
