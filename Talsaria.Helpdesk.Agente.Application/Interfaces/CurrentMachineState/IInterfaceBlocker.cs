/*
 * Declares two setters that apply a TipoBloqueioMidiaRemovivel value, one for USB and one for
 * drives.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState
{
    public interface IInterfaceBlocker
    {
        void ChangeUSBPermissions(TipoBloqueioMidiaRemovivel tipoBloqueio);
        void ChangeDrivePermissions(TipoBloqueioMidiaRemovivel tipoBloqueio);
    }
}
