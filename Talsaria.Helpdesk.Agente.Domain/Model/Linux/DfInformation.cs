namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// One row of df: the file system (device), used and available space in bytes, and where it is
/// mounted.
/// </summary>
public class DfInformation
{
    public DfInformation(string fileSystem, ulong usedSpace, ulong availableSpace, string mountedOn)
    {
        FileSystem = fileSystem;
        UsedSpace = usedSpace;
        AvailableSpace = availableSpace;
        MountedOn = mountedOn;
    }

    public string FileSystem { get; }
    public ulong UsedSpace { get; }
    public ulong AvailableSpace { get; }
    public string MountedOn { get; }
}
