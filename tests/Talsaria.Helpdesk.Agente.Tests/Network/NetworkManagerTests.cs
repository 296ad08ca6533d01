using Microsoft.Extensions.Logging.Abstractions;
using Talsaria.Helpdesk.Agente.Infrastructure.Network;

namespace Talsaria.Helpdesk.Agente.Tests.Network;

public class NetworkManagerTests
{
    /// <summary>
    /// The mask comes from the adapter that holds the address, the loopback one included; the
    /// adapters listed leave the loopback out, and none gets an external address it does not hold.
    /// </summary>
    [Fact]
    public async Task TheMaskIsTheAdaptersAndTheListLeavesTheLoopbackOut()
    {
        var manager = new NetworkManager(NullLogger<NetworkManager>.Instance);

        Assert.Equal("255.0.0.0", manager.GetMask("127.0.0.1"));
        Assert.Null(manager.GetMask("203.0.113.77"));
        var adapters = (await manager.GetNetworkInterfacesAsync()).ToList();
        Assert.DoesNotContain(adapters, x => x.EnderecoIpv4 == "127.0.0.1");
        Assert.All(adapters.Where(x => x.IpExterno != null), x => Assert.Equal(x.EnderecoIpv4, x.IpExterno));
    }
}
