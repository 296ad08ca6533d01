/*
 * Service start modes, including delayed automatic start, numbered 1 to 4.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoInicializacao
{
    Automatico = 1,
    Manual = 2,
    Desativado = 3,
    AutomaticoComAtraso = 4
}
