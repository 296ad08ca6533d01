/*
 * Alert severities from Information (0) to Critical (3), then Success (4).
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;
public enum GravidadeAlerta
{
    Information = 0,
    Warning = 1,
    Erro = 2,
    Critical = 3,
    Success = 4
}
