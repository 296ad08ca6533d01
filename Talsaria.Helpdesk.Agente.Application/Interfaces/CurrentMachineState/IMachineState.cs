/*
 * Declares an async Getscreen installation check that returns a ValueTask of bool, plus
 * synchronous reads of USB and drive state.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState
{
    public interface IMachineState
    {
        ValueTask<bool> IsGetscreenInstalledAsync();
        TipoBloqueioMidiaRemovivel GetUSBState();
        TipoBloqueioMidiaRemovivel GetDriveState();
    }
}
