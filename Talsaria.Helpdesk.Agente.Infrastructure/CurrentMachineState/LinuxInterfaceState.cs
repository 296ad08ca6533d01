/*
 * Linux IInterfaceState that inspects nothing on the machine, so callers see media as unblocked
 * even after LinuxInterfaceBlockerAdapter has written blocking rules.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.CurrentMachineState
{
    [ExcludeFromCodeCoverage]
    [SupportedOSPlatform("Linux")]
    public class LinuxInterfaceState : IInterfaceState
    {
        /// <summary>
        /// Always reports the unblocked mode (Liberado) whatever rules file is on disk.
        /// </summary>
        public TipoBloqueioMidiaRemovivel GetDriveBlockingType()
        {
            return TipoBloqueioMidiaRemovivel.Liberado;
        }

        /// <summary>
        /// Returns the same constant as the drive query, independent of the udev rules.
        /// </summary>
        public TipoBloqueioMidiaRemovivel GetUSBBlockingType()
        {
            return TipoBloqueioMidiaRemovivel.Liberado;
        }
    }
}
