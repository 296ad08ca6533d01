/*
 * systemctl unit active states numbered from Active = 0, ending with Unknown.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum SystemctlActiveState
{
    Active,
    Reloading,
    Inactive,
    Failed,
    Activating,
    Deactivating,
    Maintenance,
    Unknown
}
