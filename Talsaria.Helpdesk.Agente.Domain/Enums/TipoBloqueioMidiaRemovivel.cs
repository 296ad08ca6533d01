/*
 * Removable media policy: allowed, read-only block or full block, numbered 1 to 3.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoBloqueioMidiaRemovivel
{
    Liberado = 1,
    BloqueioSomenteLeitura = 2,
    BloqueioTotal = 3
}
