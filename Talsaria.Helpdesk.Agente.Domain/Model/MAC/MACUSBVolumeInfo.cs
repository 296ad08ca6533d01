namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// A volume of a USB storage device; sizes are in bytes.
/// </summary>
public class MACUSBVolumeInfo
{
    public string Caption { get; set; }
    public ulong Capacity { get; set; }
    public ulong Free { get; set; }
    public string FileSystem { get; set; }
    public string VolumeUUID { get; set; }
    public string MountPoint { get; set; }
    public string BSDName { get; set; }
}
