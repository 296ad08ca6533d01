/*
 * systemctl unit load states numbered from Stub = 0, ending with Unknown.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum SystemctlLoadedState
{
    Stub,
    Loaded,
    NotFound,
    BadSetting,
    Error,
    Merged,
    Masked,
    Unknown
}
