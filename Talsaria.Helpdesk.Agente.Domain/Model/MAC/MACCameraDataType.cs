namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// A camera of system_profiler SPCameraDataType.
/// </summary>
public class MACCameraDataType
{
    public string DeviceName { get; set; }
    public string ModelId { get; set; }
    public string UniqueId { get; set; }
}
