using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// One "Memory Device" block of dmidecode type 17. Size is in bytes (0 for an empty slot) and
/// Speed in MT/s (0 when unknown).
/// </summary>
public class DmiDecodeMemory
{
    public SMBIOSMemoryType MemoryType { get; set; }
    public ulong Size { get; set; }
    public uint Speed { get; set; }
    public string Manufacturer { get; set; }
    public string PartNumber { get; set; }
    public string Locator { get; set; }
    public string SerialNumber { get; set; }
}
