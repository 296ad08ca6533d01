namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// A PCI sound device from lspci with its vendor name.
/// </summary>
public class SoundDevice
{
    public SoundDevice(string name, string vendor)
    {
        Name = name;
        Vendor = vendor;
    }

    public string Name { get; }
    public string Vendor { get; }
}
