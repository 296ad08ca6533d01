namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// One partition of fdisk output with the disk it belongs to. A disk listed without partitions
/// comes as its own Device with no RootDevice. Sectors is the sector count and Type the partition
/// type text, e.g. "Linux filesystem"; Geometry is null when fdisk gave none.
/// </summary>
public class FdiskInformation
{
    public FdiskInformation(string rootDevice, string device, ulong sectors, string type, FdiskGeometry geometry)
    {
        RootDevice = rootDevice;
        Device = device;
        Sectors = sectors;
        Type = type;
        Geometry = geometry;
    }

    public string RootDevice { get; }
    public string Device { get; }
    public ulong Sectors { get; }
    public string Type { get; }
    public FdiskGeometry Geometry { get; }
}
