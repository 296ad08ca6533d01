using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// One memory bank of system_profiler SPMemoryDataType, or the whole memory when no banks are
/// listed. Capacity is in bytes and Speed in MHz.
/// </summary>
public class MACMemoryDataType
{
    public string Bank { get; set; }
    public ulong Capacity { get; set; }
    public SMBIOSMemoryType MemoryType { get; set; }
    public uint Speed { get; set; }
    public string Manufacturer { get; set; }
    public string PartNumber { get; set; }
    public string SerialNumber { get; set; }
}
