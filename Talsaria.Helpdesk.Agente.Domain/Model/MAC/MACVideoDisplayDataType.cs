namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// A video card of system_profiler SPDisplaysDataType. VRAM is in bytes; values not reported stay
/// null.
/// </summary>
public class MACVideoDisplayDataType
{
    public string Name { get; set; }
    public string VideoProcessor { get; set; }
    public ulong? VRAM { get; set; }
    public string Vendor { get; set; }
    public string DeviceId { get; set; }
    public string RevisionId { get; set; }
    public string Resolution { get; set; }
    public uint? CurrentRefreshRate { get; set; }
    public uint? CurrentBitsPerPixel { get; set; }
}
