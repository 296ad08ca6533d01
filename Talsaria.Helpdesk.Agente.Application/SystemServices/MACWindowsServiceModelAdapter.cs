/*
 * Presents launchd jobs from the launchctl parser in the Windows service model. The label fills
 * both name slots and the description is empty; a PID maps to Iniciado and no PID to Parado, and
 * the start type is always Desativado.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.SystemServices
{
    [SupportedOSPlatform("MacOS")]
    public class MACWindowsServiceModelAdapter : IWindowsServiceModelAdapter
    {
        private readonly IMACLaunchctlServiceParser _macLaunchctlServiceParser;

        public MACWindowsServiceModelAdapter(IMACLaunchctlServiceParser macLaunchctlServiceParser)
        {
            ArgumentNullException.ThrowIfNull(macLaunchctlServiceParser);

            _macLaunchctlServiceParser = macLaunchctlServiceParser;
        }

        public ValueTask<IEnumerable<WindowsServiceModel>> GetServicesAsync()
        {
            // Completes synchronously; the job list is fetched here, and the projection is
            // deferred until the result is enumerated.
            return ValueTask.FromResult(_macLaunchctlServiceParser.GetAllServices().Select(
                x => new WindowsServiceModel(x.Label, string.Empty, x.Label, x.ServicePath, x.Pid.HasValue ? StatusServiceWindows.Iniciado : StatusServiceWindows.Parado, TipoInicializacao.Desativado, null)
                ));
        }
    }
}
