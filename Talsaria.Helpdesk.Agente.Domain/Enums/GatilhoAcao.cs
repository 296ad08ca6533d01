/*
 * Trigger actions from restart (1) to running a script (5).
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum GatilhoAcao
{
    Reiniciar = 1,
    EnviarEmail = 2,
    EnviarAlerta = 3,
    CriarChamado = 4,
    UtilizarScript = 5
}
