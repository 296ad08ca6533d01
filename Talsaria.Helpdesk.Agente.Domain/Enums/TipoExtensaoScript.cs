/*
 * Script file kinds: bat, vbs, sh and powershell, numbered 1 to 4.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum TipoExtensaoScript
{
    bat = 1,
    vbs = 2,
    sh = 3,
    powershell = 4
}
