/*
 * Lists the operations that the required command-line option can select.
 */
namespace Talsaria.Helpdesk.Agente.PackageManager.Models;

public enum ApplicationOptions
{
    CheckWinget,
    Install,
    Search,
    ListUpgrades,
    Upgrade,
}
