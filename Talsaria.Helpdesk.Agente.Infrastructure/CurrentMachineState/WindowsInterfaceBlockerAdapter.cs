/*
 * Applies a removable-media mode on Windows by forwarding it to an injected IInterfaceBlocker,
 * once for drives and once for USB.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.CurrentMachineState
{
    [SupportedOSPlatform("Windows")]
    public class WindowsInterfaceBlockerAdapter : IInterfaceBlockerAdapter
    {
        private readonly IInterfaceBlocker _interfaceBlocker;

        public WindowsInterfaceBlockerAdapter(IInterfaceBlocker interfaceBlocker)
        {
            ArgumentNullException.ThrowIfNull(interfaceBlocker, nameof(interfaceBlocker));

            _interfaceBlocker = interfaceBlocker;
        }

        /// <summary>
        /// Drive permissions are changed before USB, so if the first call throws, the USB setting
        /// is left as it was.
        /// </summary>
        public void ChangeInterfacePermissions(TipoBloqueioMidiaRemovivel tipoBloqueio)
        {
            _interfaceBlocker.ChangeDrivePermissions(tipoBloqueio);
            _interfaceBlocker.ChangeUSBPermissions(tipoBloqueio);
        }
    }
}
