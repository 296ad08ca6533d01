namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// An internal disk of system_profiler (NVMe or ATA reports). Capacity is in bytes; Firmware holds
/// the "Revision" field.
/// </summary>
public class MACDiskDataType
{
    public string InterfaceType { get; set; }
    public ulong Capacity { get; set; }
    public string Model { get; set; }
    public string Firmware { get; set; }
    public string SerialNumber { get; set; }
    public string RemovableMedia { get; set; }
    public string BSDName { get; set; }
    public string MediumType { get; set; }
    public string SMARTStatus { get; set; }
}
