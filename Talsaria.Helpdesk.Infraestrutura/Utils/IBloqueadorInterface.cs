/*
 * Contract that reads and sets the removable-media block mode as TipoBloqueioMidiaRemovivel
 * values, separately for USB devices and for drives.
 */
using Talsaria.Helpdesk.Model.Enums;

namespace Talsaria.Helpdesk.Infraestrutura.Utils
{
    public interface IBloqueadorInterface
    {
        TipoBloqueioMidiaRemovivel ObterTipoDeBloqueioUSB();
        TipoBloqueioMidiaRemovivel ObterTipoDeBloqueioDrive();
        void ModificarPermissoesUSB(TipoBloqueioMidiaRemovivel tipoBloqueio);
        void ModificarPermissoesDrive(TipoBloqueioMidiaRemovivel tipoBloqueio);
    }
}
