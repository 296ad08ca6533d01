using System.Collections.Concurrent;
using System.IO.Abstractions;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json.Nodes;
using AutoMapper;
using HelpdeskServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.API.Factories;
using Talsaria.Helpdesk.Agente.Application.Config;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Application.Jobs.Facade;
using Talsaria.Helpdesk.Agente.Application.Network;
using Talsaria.Helpdesk.Agente.Application.OperatingSystem;
using Talsaria.Helpdesk.Agente.Application.Profiles;
using Talsaria.Helpdesk.Agente.Application.Services;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.SilentInstall;
using Talsaria.Helpdesk.Agente.Application.WebSocket;
using Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Data.Repositories;
using Talsaria.Helpdesk.Agente.Domain.Repository;
using Talsaria.Helpdesk.Agente.Infrastructure.API;
using Talsaria.Helpdesk.Agente.Infrastructure.Helpers;
using Talsaria.Helpdesk.Agente.Infrastructure.Network;
using Talsaria.Helpdesk.Agente.Infrastructure.OperatingSystem;
using Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess;
using Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Getscreen;
using Talsaria.Helpdesk.Agente.Infrastructure.Services;
using Talsaria.Helpdesk.Agente.Infrastructure.WebSocket;
using Talsaria.Helpdesk.Agente.Tests.Data;

namespace Talsaria.Helpdesk.Agente.Tests.WebSocket;

/// <summary>
/// The stand-in helpdesk server in-process and, against it, the agent's WebSocket loop
/// (Program.RunWebSocketLoopAsync) over the services the CrossCutting extensions register on Linux
/// (AddWebSocket, AddWebSocketHandlers, AddRemoteAccess, AddSilentInstall, AddNetworkDependencies,
/// the job facades), a migrated SQLite file and the API clients set up as AddHttpClient does. The
/// classes other steps write are substitutes here: ISystemInfo (LinuxSystemInfo), ICurrentProcess,
/// IAsyncTimer (AsyncTimer), ISendLogsFacade (SendLogsFacade), IBrowserLauncher
/// (LinuxBrowserLauncher) and IDeviceAPIFactory (DeviceAPIFactory, here handing out the DeviceAPI). The network manager gives the loopback network a /29 mask, so a scan
/// pings six addresses.
/// </summary>
public class AgentWebSocketFixture : IAsyncLifetime
{
    public const string DeviceToken = "dispositivo-exemplo-0100";

    private readonly string _databasePath = Path.Combine(Path.GetTempPath(), $"talsaria-ws-{Guid.NewGuid():N}.db");
    private readonly CancellationTokenSource _stop = new();
    private WebApplication _server;
    private Task _loop;

    public string Address { get; private set; }
    public ServiceProvider Services { get; private set; }
    public LogCollector Logs { get; } = new();
    public ISystemInfo SystemInfo { get; } = Substitute.For<ISystemInfo>();
    public IAsyncTimer Timer { get; } = Substitute.For<IAsyncTimer>();
    public ISendLogsFacade SendLogsFacade { get; } = Substitute.For<ISendLogsFacade>();
    public INetworkManager NetworkManager { get; } = Substitute.For<INetworkManager>();

    public async Task InitializeAsync()
    {
        _server = HelpdeskServerApp.Create(new[] { "--port", "0" });
        await _server.StartAsync();
        Address = _server.Urls.First().TrimEnd('/') + "/";

        var connectionString = new SqliteConnectionStringBuilder { DataSource = _databasePath, Pooling = false }.ToString();
        using (var context = MigrationTests.CreateContext(connectionString))
        {
            context.Database.Migrate();
        }

        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["TalsariaServer:HostAgente"] = Address,
            ["TalsariaServer:HostWebSocket"] = Address.Replace("http://", "ws://") + "ws"
        }).Build();

        SystemInfo.IsServerAsync().Returns(false);
        SystemInfo.GetUserNameAsync().Returns("tecnico-teste");
        SystemInfo.GetInternalIPAsync().Returns("127.0.0.1");
        NetworkManager.GetMask("127.0.0.1").Returns("255.255.255.248");

        var services = new ServiceCollection();
        services.AddLogging(x => x.AddProvider(Logs));
        services.AddSingleton<IConfiguration>(configuration);
        services.AddSingleton<IMapper>(new MapperConfiguration(x => x.AddMaps(typeof(AlertaProfile).Assembly)).CreateMapper());
        services.AddSingleton<IFileSystem, FileSystem>();
        services.AddSingleton<IProcessHelper, ProcessHelper>();

        // Data.
        services.AddTransient(_ => MigrationTests.CreateContext(connectionString));
        services.AddTransient<IConfiguracaoRepository, ConfiguracaoRepository>();
        services.AddTransient<IPersonalizacaoRepository, PersonalizacaoRepository>();
        services.AddTransient<ISessaoRemotaRepository, SessaoRemotaRepository>();
        services.AddTransient<IConfiguracaoService, ConfiguracaoService>();
        services.AddTransient<IPersonalizacaoService, PersonalizacaoService>();
        services.AddTransient<ISessaoRemotaService, SessaoRemotaService>();

        // API clients.
        AddHttpClient<IRemoteAccessAPI, RemoteAccessAPI>(services);
        AddHttpClient<IScannerAPI, ScannerAPI>(services);
        AddHttpClient<IDeviceAPI, DeviceAPI>(services);

        // AddWebSocket.
        services.Configure<TalsariaServerConfiguration>(configuration.GetSection("TalsariaServer"));
        services.AddTransient<IWebSocketAddressResolver, WebSocketAddressResolver>();
        services.AddTransient<IOperatingSystemInfo, OperatingSystemInfo>();
        services.AddTransient<IWebSocketFactory, WebSocketFactory>();
        services.AddTransient<IWebSocketMessageWhiteList, WebSocketMessageWhiteList>(_ =>
        {
            var result = new WebSocketMessageWhiteList();
            result.AddMessage("ping");
            return result;
        });
        services.AddSingleton<IEventWebSocketClient>(s => s.GetRequiredService<IWebSocketFactory>().CreateOSWebSocket());

        // AddWebSocketHandlers on Linux.
        services.AddTransient<IServiceRestarter, LinuxServiceRestarter>();
        services.AddTransient<BaseRestartServiceWebSocketHandler, LinuxRestartServiceWebSocketHandler>();
        services.AddTransient<IWebSocketProcessor, EventWebSocketProcessor>();
        services.AddTransient<RemoteConnectionSocketHandler>();
        services.AddTransient<ReconnectRemoteConnectionSocketHandler>();
        services.AddTransient<NewMessageChatWebSocketHandler>();
        services.AddTransient<DownloadFileWebSocketHandler>();
        services.AddTransient<TimeWebSocketHandler>();
        services.AddTransient<PongWebSocketHandler>();
        services.AddTransient<SendLogsWebSocketHandler>();
        services.AddTransient<GetScreenWebSocketHandler>();
        services.AddTransient<PowershellWebSocketHandler>();
        services.AddTransient<NetworkScanWebSocketHandler>();
        services.AddTransient<GetScreenAcceptedWebSocketHandler>();
        services.AddTransient<RemoteConnectionAcceptedWebSocketHandler>();
        services.AddTransient<RemoteConnectionRejectedWebSocketHandler>();
        services.AddTransient<SilentInstallWebSocketHandler>();

        // AddRemoteAccess on Linux.
        services.AddTransient<ILinuxGetscreenOperations, LinuxGetscreenOperations>();
        services.AddTransient<IRemoteAccess, X11RemoteAccess>();
        services.AddTransient<IRemoteAccess, LinuxGetscreenRemoteAccess>();
        services.AddTransient<IRemoteAccessFactory, RemoteAccessFactory>();

        // AddSilentInstall on Linux.
        services.AddSingleton<ISilentInstallManager, SilentInstallManager>();
        services.AddSingleton<ISilentInstallEventProcessorHandler, NotImplementedSilentInstallEventProcessorHandler>();

        // AddNetworkDependencies on Linux, and the scan facade of AddJobsFacades.
        services.AddSingleton<INetworkScanner, NetworkScanner>();
        services.AddSingleton(NetworkManager);
        services.AddSingleton<IIcmpClient, IcmpClient>();
        services.AddSingleton<IDnsClient, DnsClient>();
        services.AddSingleton<IArpRequest, LinuxArpRequest>();
        services.AddTransient<INetworkScannerFacade, NetworkScannerFacade>();

        // Other steps' classes.
        services.AddSingleton(SystemInfo);
        services.AddSingleton(Timer);
        services.AddSingleton(SendLogsFacade);
        services.AddSingleton(Substitute.For<ICurrentProcess>());
        services.AddSingleton(Substitute.For<IBrowserLauncher>());
        services.AddSingleton(s =>
        {
            var factory = Substitute.For<IDeviceAPIFactory>();
            factory.GetDeviceAPI().Returns(_ => s.GetRequiredService<IDeviceAPI>());
            return factory;
        });

        Services = services.BuildServiceProvider();

        await Services.GetRequiredService<IConfiguracaoService>().UpdateTokenAsync(DeviceToken);
        Services.GetRequiredService<ISilentInstallManager>().StartProcessEvents();
        _loop = ServiceCore.Program.RunWebSocketLoopAsync(Services, _stop.Token);

        await WaitUntilAsync(async () => (await SocketsAsync()).Count > 0);
    }

    public async Task DisposeAsync()
    {
        _stop.Cancel();
        await _loop;
        Services.GetRequiredService<ISilentInstallManager>().StopProcessEvents();
        await Services.DisposeAsync();
        await _server.StopAsync();
        await _server.DisposeAsync();
        SqliteConnection.ClearAllPools();
        File.Delete(_databasePath);
    }

    private void AddHttpClient<TClient, TImplementation>(IServiceCollection services) where TClient : class where TImplementation : class, TClient
    {
        services.AddHttpClient<TClient, TImplementation>(httpClient =>
        {
            httpClient.BaseAddress = new Uri(Address);
            httpClient.DefaultRequestHeaders.Add("Token", DeviceToken);
        });
    }

    private HttpClient ServerClient() => new() { BaseAddress = new Uri(Address) };

    /// <summary>
    /// Sends the event to the agent's socket; while the agent is reconnecting no socket gets it, so
    /// it is sent again until one does.
    /// </summary>
    public async Task PostEventAsync(string json)
    {
        using var client = ServerClient();
        await WaitUntilAsync(async () =>
        {
            var response = await client.PostAsync($"test/events?token={DeviceToken}", new StringContent(json, Encoding.UTF8, "application/json"));
            return (await response.Content.ReadFromJsonAsync<JsonObject>())!["sent"]!.GetValue<int>() > 0;
        });
    }

    public async Task<List<JsonObject>> ReceivedAsync(string route, string method)
    {
        using var client = ServerClient();
        var received = JsonNode.Parse(await client.GetStringAsync($"test/received?route={route}&method={method}"))!.AsArray();
        return received.Select(x => x!.AsObject()).ToList();
    }

    public async Task<List<JsonObject>> SocketsAsync()
    {
        using var client = ServerClient();
        var sockets = JsonNode.Parse(await client.GetStringAsync("test/sockets"))!.AsArray();
        return sockets.Select(x => x!.AsObject()).Where(x => x["path"]!.ToString().Contains(DeviceToken)).ToList();
    }

    public static async Task WaitUntilAsync(Func<Task<bool>> condition, int seconds = 30)
    {
        var limit = DateTime.UtcNow.AddSeconds(seconds);
        while (!await condition())
        {
            Assert.True(DateTime.UtcNow < limit, "The condition was not met in time.");
            await Task.Delay(100);
        }
    }
}

/// <summary>
/// Keeps what the agent logs, by category, to check effects that only show in the log.
/// </summary>
public class LogCollector : ILoggerProvider
{
    public ConcurrentQueue<(string Category, LogLevel Level, string Message)> Entries { get; } = new();

    public ILogger CreateLogger(string categoryName) => new Logger(this, categoryName);

    public void Dispose()
    {
    }

    private class Logger(LogCollector collector, string category) : ILogger
    {
        public IDisposable BeginScope<TState>(TState state) where TState : notnull => null;

        public bool IsEnabled(LogLevel logLevel) => true;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter) =>
            collector.Entries.Enqueue((category, logLevel, formatter(state, exception)));
    }
}
