/*
 * Two operation kinds, Add = 1 and Remove = 2; no member is 0.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum WindowsServiceAPIOperation
{
    Add = 1,
    Remove = 2
}
