namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// A volume of system_profiler SPStorageDataType with the physical drive it lives on. Sizes are in
/// bytes.
/// </summary>
public class MACStorageDataType
{
    public string VolumeName { get; set; }
    public ulong FreeSpace { get; set; }
    public ulong TotalSpace { get; set; }
    public string BSDName { get; set; }
    public string MountPoint { get; set; }
    public string FileSystem { get; set; }
    public string VolumeUUID { get; set; }
    public string DeviceName { get; set; }
    public string MediaName { get; set; }
    public string Protocol { get; set; }
}
