/*
 * Period units: days, weeks, months and years, numbered 1 to 4.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoPeriodo
{
    dias = 1,
    semanas = 2,
    meses = 3,
    anos = 4
}
