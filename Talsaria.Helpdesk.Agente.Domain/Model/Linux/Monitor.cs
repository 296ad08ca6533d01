namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// A monitor found by xdpyinfo: the display name and the X server vendor string.
/// </summary>
public class Monitor
{
    public Monitor(string name, string vendor)
    {
        Name = name;
        Vendor = vendor;
    }

    public string Name { get; }
    public string Vendor { get; }
}
