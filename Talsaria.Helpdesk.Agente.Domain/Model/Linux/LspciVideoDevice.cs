namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// A VGA controller from lspci with the size in bytes of one of its prefetchable memory regions.
/// </summary>
public class LspciVideoDevice
{
    public LspciVideoDevice(string name, ulong memory)
    {
        Name = name;
        Memory = memory;
    }

    public string Name { get; }
    public ulong Memory { get; }
}
