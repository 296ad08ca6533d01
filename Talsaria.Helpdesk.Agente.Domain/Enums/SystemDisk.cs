/*
 * System found on a disk, or None or USB, numbered 1 to 5.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;

public enum SystemDisk
{
    Windows = 1,
    Linux = 2,
    Mac = 3,
    None = 4,
    USB = 5
}
