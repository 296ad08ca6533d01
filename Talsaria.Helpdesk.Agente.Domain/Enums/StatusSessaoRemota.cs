/*
 * Remote session states from AgAceitacao (1) through Recusada (6).
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;
public enum StatusSessaoRemota
{
    AgAceitacao = 1,
    EmAndamento = 2,
    Finalizado = 3,
    Expirada = 4,
    Erro = 5,
    Recusada = 6
}
