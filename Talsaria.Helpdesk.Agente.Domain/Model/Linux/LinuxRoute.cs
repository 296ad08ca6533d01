namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// One row of the kernel routing table as printed by route.
/// </summary>
public class LinuxRoute
{
    public LinuxRoute(string destination, string gateway, string genmask, string flags, int metric, int @ref, int use, string iface)
    {
        Destination = destination;
        Gateway = gateway;
        Genmask = genmask;
        Flags = flags;
        Metric = metric;
        Ref = @ref;
        Use = use;
        Iface = iface;
    }

    public string Destination { get; }
    public string Gateway { get; }
    public string Genmask { get; }
    public string Flags { get; }
    public int Metric { get; }
    public int Ref { get; }
    public int Use { get; }
    public string Iface { get; }
}
