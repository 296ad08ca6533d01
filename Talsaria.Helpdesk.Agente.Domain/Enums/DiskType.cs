/*
 * Disk media kinds; Unespecified is 0, the rest are numbered 3 to 6.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Enums;
public enum DiskType
{
    Unespecified,
    HDD = 3,
    SSD = 4,
    SCM = 5,
    USB = 6,
}
