/*
 * Action runs once (UnicaVez = 1) or continuously (Continuo = 2).
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoAcao
{
    UnicaVez = 1,
    Continuo = 2
}
