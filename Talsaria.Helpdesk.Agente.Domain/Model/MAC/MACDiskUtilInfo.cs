namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// The fields read from "diskutil info" for one disk or volume.
/// </summary>
public class MACDiskUtilInfo
{
    public string DeviceIdentifier { get; set; }
    public bool IsRemovable { get; set; }
    public bool IsSolidState { get; set; }
}
