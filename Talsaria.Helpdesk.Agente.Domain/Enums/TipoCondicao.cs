/*
 * Condition kinds; the single member is ServicoParado, numbered 1.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoCondicao
{
    ServicoParado = 1
}
