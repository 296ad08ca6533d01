/*
 * Declares a single entry point that applies one TipoBloqueioMidiaRemovivel value to interface
 * permissions.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState
{
    public interface IInterfaceBlockerAdapter
    {
        void ChangeInterfacePermissions(TipoBloqueioMidiaRemovivel tipoBloqueio);
    }
}
