namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// Disk geometry from the fdisk "Geometry:" line: heads, sectors per track and cylinders.
/// </summary>
public class FdiskGeometry
{
    public FdiskGeometry(ulong heads, ulong sectors, ulong cylinders)
    {
        Heads = heads;
        Sectors = sectors;
        Cylinders = cylinders;
    }

    public ulong Heads { get; }
    public ulong Sectors { get; }
    public ulong Cylinders { get; }
}
