namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// An audio device of system_profiler SPAudioDataType.
/// </summary>
public class MACAudioDataType
{
    public string DeviceName { get; set; }
    public string Manufacturer { get; set; }
}
