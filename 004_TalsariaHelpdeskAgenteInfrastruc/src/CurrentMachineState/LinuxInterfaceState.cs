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
        /// Always reports read-only mode whatever rules file is on disk.
        /// </summary>
        public TipoBloqueioMidiaRemovivel GetDriveBlockingType()
        {
            return TipoBloqueioMidiaRemovivel.BLOQUEIO_LEITURA;
        }

        public TipoBloqueioMidiaRemovivel GetUSBBlockingType()
        {
            return TipoBloqueioMidiaRemovivel.BLOQUEIO_LEITURA;
        }
    }
}
