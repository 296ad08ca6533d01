namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// One IPv4 row of "netstat -rn"; Netif is the interface name, e.g. "en0".
/// </summary>
public class MACRoute
{
    public MACRoute(string destination, string gateway, string flags, string netif, string expire)
    {
        Destination = destination;
        Gateway = gateway;
        Flags = flags;
        Netif = netif;
        Expire = expire;
    }

    public string Destination { get; }
    public string Gateway { get; }
    public string Flags { get; }
    public string Netif { get; }
    public string Expire { get; }
}
