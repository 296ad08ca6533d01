/*
 * System class: Servidor (0) or Desktop (1), numbered implicitly.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoSistema
{
    Servidor,
    Desktop
}
