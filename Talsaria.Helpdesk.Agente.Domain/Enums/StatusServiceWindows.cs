/*
 * Service run states numbered 1 to 6, from Iniciado to Zumbi.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;
public enum StatusServiceWindows
{
    Iniciado = 1,
    Parado = 2,
    Pausado = 3,
    Executavel = 4,
    Dormente = 5,
    Zumbi = 6
}
