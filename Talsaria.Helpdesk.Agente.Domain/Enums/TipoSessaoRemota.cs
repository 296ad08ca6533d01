/*
 * Remote session kind: VNC (0) or GetScreen (1).
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoSessaoRemota
{
    VNC,
    GetScreen
}
