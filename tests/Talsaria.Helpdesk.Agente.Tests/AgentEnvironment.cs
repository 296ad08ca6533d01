using System.Net;
using System.Reflection;
using System.Text.Json.Nodes;
using HelpdeskServer;
using HelpdeskServer.Store;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Network;
using Talsaria.Helpdesk.Agente.CrossCutting.Configuration;
using Talsaria.Helpdesk.Agente.CrossCutting.HostBuilder;
using Talsaria.Helpdesk.Agente.CrossCutting.Program;
using Talsaria.Helpdesk.Agente.Infrastructure.Network;
using Talsaria.Helpdesk.Agente.Infrastructure.OSInfo;

namespace Talsaria.Helpdesk.Agente.Tests;

/// <summary>
/// What the agent runs against in these tests: the stand-in helpdesk server in-process on a free
/// 127.0.0.1 port, a temp SQLite file, and the settings appsettings.json gives, pointing at them.
/// The services are those Program.AddServices registers; a test replaces only what can't run here.
/// </summary>
public sealed class AgentEnvironment : IAsyncDisposable
{
    /// <summary>
    /// DBLoggerExtensions.ScopeFactory is one for the whole process: the tests that run the agent
    /// with it set, and those whose code saves its errors through it, run one after the other.
    /// </summary>
    public const string Collection = "Agente";

    /// <summary>
    /// The seed's device.
    /// </summary>
    public const string DeviceToken = "dispositivo-exemplo-0100";

    private readonly string _database = Path.Combine(Path.GetTempPath(), $"talsaria-{Guid.NewGuid():N}.db");
    private WebApplication _server;

    public string Address { get; private set; }
    public IConfiguration Configuration { get; private set; }
    public ServerState ServerState => _server.Services.GetRequiredService<ServerState>();

    public static async Task<AgentEnvironment> StartAsync()
    {
        var environment = new AgentEnvironment { _server = HelpdeskServerApp.Create(new[] { "--port", "0" }) };
        await environment._server.StartAsync();
        var address = environment._server.Urls.First().TrimEnd('/') + "/";
        environment.Address = address;
        environment.Configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["ConnectionStrings:DefaultConnection"] = $"Data Source={environment._database};Pooling=False",
            ["TalsariaServer:HostAgente"] = address,
            ["TalsariaServer:HostPortal"] = address,
            ["TalsariaServer:VNCAddress"] = address,
            ["TalsariaServer:HostWebSocket"] = address.Replace("http://", "ws://") + "ws"
        }).Build();
        return environment;
    }

    /// <summary>
    /// This machine's system info and network manager, but its internal address is 127.0.0.1 with a
    /// /29 mask, so a scan pings six loopback addresses and nothing else.
    /// </summary>
    public static void LoopbackNetwork(IServiceCollection services)
    {
        var machine = new NetworkManager(NullLogger<NetworkManager>.Instance);
        var network = Substitute.For<INetworkManager>();
        network.GetMask(default).ReturnsForAnyArgs("255.255.255.248");
        network.GetNetworkInterfacesAsync().Returns(_ => machine.GetNetworkInterfacesAsync());
        services.AddSingleton(network);
        services.AddSingleton<ISystemInfo>(s => LoopbackSystemInfo.Wrap(ActivatorUtilities.CreateInstance<LinuxSystemInfo>(s)));
    }

    /// <summary>
    /// Hands every call to the machine's system info but the internal address.
    /// </summary>
    public class LoopbackSystemInfo : DispatchProxy
    {
        private ISystemInfo _machine;

        public static ISystemInfo Wrap(ISystemInfo machine)
        {
            var proxy = Create<ISystemInfo, LoopbackSystemInfo>();
            ((LoopbackSystemInfo)(object)proxy)._machine = machine;
            return proxy;
        }

        protected override object Invoke(MethodInfo method, object[] args)
            => method.Name == nameof(ISystemInfo.GetInternalIPAsync) ? ValueTask.FromResult("127.0.0.1") : method.Invoke(_machine, args);
    }

    /// <summary>
    /// Whether the address is in the /29 that holds this machine's.
    /// </summary>
    public static bool InSmallNetwork(string address, string machine)
    {
        var (a, b) = (IPAddress.Parse(address).GetAddressBytes(), IPAddress.Parse(machine).GetAddressBytes());
        return a[..3].SequenceEqual(b[..3]) && (a[3] & 0xF8) == (b[3] & 0xF8);
    }

    /// <summary>
    /// The host as Program.Main builds it (EntryPoint over SerilogServiceHostBuilder), these
    /// settings in place of appsettings.json.
    /// </summary>
    public IHost BuildHost(Action<IServiceCollection> replace)
    {
        var builder = SerilogServiceHostBuilder.CreateHostBuilder(new SettingsHostConfiguration(Configuration), Environments.Production);
        return new EntryPoint(builder).BuildHost(services =>
        {
            ServiceCore.Program.AddServices(services, Configuration);
            replace(services);
        });
    }

    /// <summary>
    /// The same services without the host, their log kept by the given provider.
    /// </summary>
    public ServiceProvider BuildServices(Action<IServiceCollection> replace, ILoggerProvider logs)
    {
        var services = new ServiceCollection();
        services.AddLogging(x => x.AddProvider(logs));
        services.AddSingleton(Configuration);
        services.AddAppConfiguration();
        ServiceCore.Program.AddServices(services, Configuration);
        replace(services);
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// What the server was sent on the route, or on any without one.
    /// </summary>
    public async Task<List<JsonObject>> ReceivedAsync(string route = null, string method = null)
    {
        using var client = new HttpClient { BaseAddress = new Uri(Address) };
        var query = route is null ? string.Empty : $"?route={route}&method={method}";
        var received = JsonNode.Parse(await client.GetStringAsync("test/received" + query))!.AsArray();
        return received.Select(x => x!.AsObject()).ToList();
    }

    public async ValueTask DisposeAsync()
    {
        await _server.StopAsync();
        await _server.DisposeAsync();
        SqliteConnection.ClearAllPools();
        File.Delete(_database);
    }

    /// <summary>
    /// The settings as given, in place of appsettings.json; the log is left as it is.
    /// </summary>
    private sealed class SettingsHostConfiguration(IConfiguration configuration) : IHostConfiguration
    {
        public IConfiguration GetConfiguration(string environment, string regionName = "", bool useServerNameRegion = true) => configuration;

        public void ConfigureLog(IConfiguration configuration)
        {
        }
    }
}
