/*
 * Directive schedule kinds numbered 1 to 5; Continuo and UnicaVez are numbered opposite to
 * TipoAcao.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoDiretiva
{
    Continuo = 1,
    UnicaVez = 2,
    Diario = 3,
    Semanal = 4,
    Mensal = 5
}
