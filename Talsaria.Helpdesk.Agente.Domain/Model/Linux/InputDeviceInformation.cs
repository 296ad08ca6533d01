namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// An input device from /proc/bus/input/devices with the vendor name looked up from its id.
/// </summary>
public class InputDeviceInformation
{
    public InputDeviceInformation(string name, string vendor)
    {
        Name = name;
        Vendor = vendor;
    }

    public string Name { get; }
    public string Vendor { get; }
}
