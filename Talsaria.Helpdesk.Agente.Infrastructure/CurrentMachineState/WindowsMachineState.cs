using Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Domain.Config;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.CurrentMachineState
{
    /// <summary>
    /// Remote tools are judged installed by their Windows services; the media state is the one
    /// the registry policies hold now.
    /// </summary>
    [SupportedOSPlatform("Windows")]
    [ExcludeFromCodeCoverage]
    public class WindowsMachineState : IWindowsMachineState
    {
        private readonly IWindowsServiceManager _windowsServiceManager;
        private readonly IInterfaceState _interfaceState;

        public WindowsMachineState(IWindowsServiceManager windowsServiceManager, IInterfaceState interfaceState)
        {
            ArgumentNullException.ThrowIfNull(windowsServiceManager, nameof(windowsServiceManager));
            ArgumentNullException.ThrowIfNull(interfaceState, nameof(interfaceState));

            _windowsServiceManager = windowsServiceManager;
            _interfaceState = interfaceState;
        }

        /// <summary>
        /// Either the usual VNC service or the agent's own counts.
        /// </summary>
        public ValueTask<bool> IsVNCInstalledAsync()
            => ValueTask.FromResult(_windowsServiceManager.GetServiceByName(SoftwareConfiguration.VNC_SERVICE_ORIGINAL) is not null
                || _windowsServiceManager.GetServiceByName(SoftwareConfiguration.VNC_SERVICE_TALSARIA) is not null);

        /// <summary>
        /// The Getscreen service is found by the name it shows.
        /// </summary>
        public ValueTask<bool> IsGetscreenInstalledAsync()
            => ValueTask.FromResult(_windowsServiceManager.GetServiceByDisplayName(SoftwareConfiguration.GETSCREEN_SERVICE_NAME) is not null);

        public TipoBloqueioMidiaRemovivel GetUSBState() => _interfaceState.GetUSBBlockingType();

        public TipoBloqueioMidiaRemovivel GetDriveState() => _interfaceState.GetDriveBlockingType();
    }
}
