using System.IO.Abstractions;
using System.IO.Abstractions.TestingHelpers;
using System.Text.Json.Nodes;
using HelpdeskServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.CommandLine;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.SoftwareOptions;
using Talsaria.Helpdesk.Agente.CrossCutting.Configuration;
using Talsaria.Helpdesk.Agente.CrossCutting.HostBuilder;
using Talsaria.Helpdesk.Agente.CrossCutting.Program;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Hardware;

namespace Talsaria.Helpdesk.Agente.Tests.Start;

/// <summary>
/// The agent's start as its Program runs it (EntryPoint over SerilogServiceHostBuilder, AddServices,
/// RunAsync) against the stand-in server started in-process, over a temp SQLite file. The machine
/// readings, the service manager and the inventory collectors are registered by later steps'
/// extensions; substitutes stand in for them, and for the process command line.
/// </summary>
public class AgentStartTests : IAsyncLifetime
{
    private const string ClientToken = "cliente-exemplo-0010";
    private const string RootDirectory = "/agente";

    private readonly string _database = Path.Combine(Path.GetTempPath(), $"talsaria-start-{Guid.NewGuid():N}.db");
    private readonly MockFileSystem _fileSystem = new();
    private readonly IInventoryUpdater _inventoryUpdater = Substitute.For<IInventoryUpdater>();
    private WebApplication _server;
    private HttpClient _serverClient;
    private IConfiguration _configuration;

    public async Task InitializeAsync()
    {
        _server = HelpdeskServerApp.Create(new[] { "--port", "0" });
        await _server.StartAsync();
        var address = _server.Urls.First().TrimEnd('/') + "/";
        _serverClient = new HttpClient { BaseAddress = new Uri(address) };
        _fileSystem.AddDirectory(RootDirectory);

        _configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["ConnectionStrings:DefaultConnection"] = $"Data Source={_database};Pooling=False",
            ["TalsariaServer:HostAgente"] = address,
            ["TalsariaServer:HostPortal"] = address,
            ["TalsariaServer:VNCAddress"] = address
        }).Build();
    }

    public async Task DisposeAsync()
    {
        DBLoggerExtensions.ScopeFactory = null;
        _serverClient.Dispose();
        await _server.StopAsync();
        await _server.DisposeAsync();
        File.Delete(_database);
    }

    [Fact]
    public async Task TheClientTokenRegistersTheDeviceAndASecondStartReusesItsToken()
    {
        await using (var run = Start("-t", ClientToken))
        {
            await run.Synced;

            var device = (await ServerJsonAsync("test/devices")).AsArray().Single(x => (string)x!["hostname"] == "pc-inicio")!;
            var configuracao = await run.Get<IConfiguracaoService>().GetAsync();
            Assert.Equal(((string)device["token"], (string)device["identificador"]), (configuracao.Token, configuracao.Identificador));
            Assert.Equal("Cliente Exemplo", configuracao.NomeCliente);
            Assert.Equal("#1F4E79", (await run.Get<IPersonalizacaoService>().GetAsync()).HeaderCor);
            Assert.True(_fileSystem.File.Exists(Path.Combine(RootDirectory, "icone_online.ico")));
            Assert.Equal(4, await run.Get<TalsariaDbContext>().Set<ConfiguracaoMonitoramento>().CountAsync());
            await _inventoryUpdater.Received(1).UpdateInventoryAsync();

            Assert.Equal(0, await run.StopAsync());
        }

        await _serverClient.DeleteAsync("test/received");
        await using (var rerun = Start())
        {
            await rerun.Synced;
            Assert.Equal(0, await rerun.StopAsync());
        }

        var received = (await ServerJsonAsync("test/received")).AsArray();
        Assert.DoesNotContain(received, x => ((string)x!["route"]).StartsWith("api/Install", StringComparison.OrdinalIgnoreCase));
        var deviceInfo = Assert.Single(received, x => (string)x!["route"] == "api/dispositivo/informacoes")!;
        Assert.Equal(200, (int)deviceInfo["status"]);
    }

    [Fact]
    public async Task WithoutATokenTheAgentPrintsTheInstallHintAndEndsWithAnError()
    {
        await using var run = Start();

        Assert.Equal((int)ExitEnum.ComErro, await run.Exit);
        Assert.Null((await run.Get<IConfiguracaoService>().GetAsync()).Token);
        await _inventoryUpdater.DidNotReceive().UpdateInventoryAsync();
    }

    private async Task<JsonNode> ServerJsonAsync(string route) => JsonNode.Parse(await _serverClient.GetStringAsync(route))!;

    private AgentRun Start(params string[] args)
    {
        var synced = new TaskCompletionSource();
        _inventoryUpdater.UpdateInventoryAsync().Returns(_ =>
        {
            synced.TrySetResult();
            return Task.CompletedTask;
        });

        var builder = SerilogServiceHostBuilder.CreateHostBuilder(new SettingsHostConfiguration(_configuration), Environments.Production);
        var host = new EntryPoint(builder).BuildHost(services =>
        {
            ServiceCore.Program.AddServices(services, _configuration);
            AddLaterStepServices(services, args);
        });

        return new AgentRun(host, ServiceCore.Program.RunAsync(host, args), synced.Task);
    }

    private void AddLaterStepServices(IServiceCollection services, string[] args)
    {
        var systemInfo = Substitute.For<ISystemInfo>();
        systemInfo.GetComputerName().Returns("pc-inicio");
        systemInfo.GetPhysicalAddressAsync().Returns("02:00:00:00:0a:01");
        systemInfo.GetAllPhysicalAddress(false).Returns(new[] { "02:00:00:00:0a:01" });
        var deviceInfo = Substitute.For<IDeviceInfo>();
        deviceInfo.GetStorageInfoAsync().Returns(new SystemStorage(500, 200, 300));
        var currentProcess = Substitute.For<ICurrentProcess>();
        currentProcess.RootDirectory.Returns(RootDirectory);
        var commandLine = Substitute.For<ICommandLineInterface>();
        commandLine.GetCommandLineArgs().Returns(args);

        services.AddSingleton(systemInfo);
        services.AddSingleton(deviceInfo);
        services.AddSingleton(currentProcess);
        services.AddSingleton<IFileSystem>(_fileSystem);
        services.AddSingleton(Substitute.For<IInterfaceBlockerAdapter>());
        services.AddSingleton(Substitute.For<ILinuxServiceManager>());
        services.AddSingleton(commandLine);
        services.AddSingleton(_inventoryUpdater);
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

    private sealed class AgentRun(IHost host, Task<int> exit, Task synced) : IAsyncDisposable
    {
        public Task<int> Exit { get; } = exit;

        /// <summary>
        /// Completes once the start's sync is done, or fails with what ended the run before.
        /// </summary>
        public Task Synced { get; } = Task.WhenAny(exit, synced).Unwrap().WaitAsync(TimeSpan.FromSeconds(60)).ContinueWith(t =>
        {
            t.GetAwaiter().GetResult();
            if (!synced.IsCompleted) throw new InvalidOperationException($"The agent ended with {exit.Result} before its sync.");
        });

        public T Get<T>() => host.Services.GetRequiredService<T>();

        public async Task<int> StopAsync()
        {
            host.Services.GetRequiredService<IHostApplicationLifetime>().StopApplication();
            return await Exit.WaitAsync(TimeSpan.FromSeconds(30));
        }

        public ValueTask DisposeAsync()
        {
            host.Dispose();
            return ValueTask.CompletedTask;
        }
    }
}
