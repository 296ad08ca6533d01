namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// A display of system_profiler SPDisplaysDataType; ConnectionType is "Internal" for a built-in
/// screen.
/// </summary>
public class MACDisplayDataType
{
    public string Name { get; set; }
    public string DisplayType { get; set; }
    public string ConnectionType { get; set; }
}
