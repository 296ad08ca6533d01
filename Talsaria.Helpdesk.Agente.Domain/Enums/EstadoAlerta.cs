/*
 * Alert outcome, Erro = 1 or Sucesso = 2; no member is 0.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;
public enum EstadoAlerta
{
    Erro = 1,
    Sucesso = 2
}
