/*
 * Declares getters that report the current TipoBloqueioMidiaRemovivel for USB and for drives
 * separately.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState
{
    public interface IInterfaceState
    {
        TipoBloqueioMidiaRemovivel GetUSBBlockingType();
        TipoBloqueioMidiaRemovivel GetDriveBlockingType();
    }
}
