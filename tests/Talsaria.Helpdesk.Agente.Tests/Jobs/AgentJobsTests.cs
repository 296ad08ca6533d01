using System.Diagnostics;
using System.IO.Abstractions;
using System.Text.Json.Nodes;
using AutoMapper;
using HelpdeskServer;
using HelpdeskServer.Store;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Http;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network.Args;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Scripts;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Jobs;
using Talsaria.Helpdesk.Agente.Application.Jobs.Facade;
using Talsaria.Helpdesk.Agente.Application.Network;
using Talsaria.Helpdesk.Agente.Application.Profiles;
using Talsaria.Helpdesk.Agente.Application.Services;
using Talsaria.Helpdesk.Agente.Application.SoftwareInfo.Inventory;
using Talsaria.Helpdesk.Agente.Application.Software;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Data.Repositories;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Exceptions;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Infrastructure.API;
using Talsaria.Helpdesk.Agente.Infrastructure.Configuration;
using Talsaria.Helpdesk.Agente.Infrastructure.Hardware;
using Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Infrastructure.Helpers;
using Talsaria.Helpdesk.Agente.Infrastructure.Jobs;
using Talsaria.Helpdesk.Agente.Infrastructure.OSInfo;
using Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Getscreen;
using Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Uninstall;
using Talsaria.Helpdesk.Agente.Infrastructure.Software;
using Talsaria.Helpdesk.Agente.Infrastructure.Timers;
using Talsaria.Helpdesk.Agente.Tests.Data;
using Resources = Talsaria.Helpdesk.Agente.Linguagem.Resources;

namespace Talsaria.Helpdesk.Agente.Tests.Jobs;

/// <summary>
/// Each Linux job once through the job manager, against the stand-in helpdesk server (in-process, on
/// a free 127.0.0.1 port) and a migrated SQLite file, built from the classes the program registers.
/// Classes still missing here (the network manager, the JSON patcher, the Linux current process,
/// installed software and script runner) are substitutes.
/// </summary>
public class AgentJobsTests : IAsyncLifetime
{
    private const string DeviceToken = "dispositivo-exemplo-0100";

    private readonly string _path = Path.Combine(Path.GetTempPath(), $"talsaria-agente-{Guid.NewGuid():N}.db");
    private readonly string _root = Directory.CreateTempSubdirectory("talsaria-agente-").FullName;
    private readonly List<TalsariaDbContext> _contexts = new();
    private readonly IMapper _mapper = new MapperConfiguration(cfg => cfg.AddMaps(typeof(AlertaProfile).Assembly)).CreateMapper();
    private string _connectionString;
    private WebApplication _server;
    private string _address;

    public async Task InitializeAsync()
    {
        _server = HelpdeskServerApp.Create(new[] { "--port", "0" });
        await _server.StartAsync();
        _address = _server.Urls.First().TrimEnd('/') + "/";
        _connectionString = new SqliteConnectionStringBuilder { DataSource = _path, Pooling = false }.ToString();
        Context().Database.Migrate();
    }

    public async Task DisposeAsync()
    {
        await _server.StopAsync();
        await _server.DisposeAsync();
        _contexts.ForEach(x => x.Dispose());
        File.Delete(_path);
        Directory.Delete(_root, true);
    }

    private TalsariaDbContext Context()
    {
        var context = MigrationTests.CreateContext(_connectionString);
        _contexts.Add(context);
        return context;
    }

    private HttpClient Client()
    {
        var httpClient = new HttpClient { BaseAddress = new Uri(_address) };
        httpClient.DefaultRequestHeaders.Add("Token", DeviceToken);
        return httpClient;
    }

    private DeviceAPI DeviceAPI() => new(new ConfigurationBuilder().Build(), Client(), new FileSystem());

    private ICurrentProcess CurrentProcess()
    {
        var currentProcess = Substitute.For<ICurrentProcess>();
        currentProcess.RootDirectory.Returns(_root);
        return currentProcess;
    }

    /// <summary>
    /// Changes the device the agent is, as the server holds it.
    /// </summary>
    private void SetDevice(string field, bool value)
    {
        var state = _server.Services.GetRequiredService<ServerState>();
        lock (state.Lock)
        {
            state.Dispositivos.Single(x => J.Str(x, "token") == DeviceToken)[field] = value;
        }
    }

    private async Task<List<JsonObject>> ReceivedAsync(string route, string method)
    {
        using var httpClient = new HttpClient { BaseAddress = new Uri(_address) };
        var received = JsonNode.Parse(await httpClient.GetStringAsync($"test/received?route={route}&method={method}"))!.AsArray();
        return received.Select(x => x!.AsObject()).ToList();
    }

    /// <summary>
    /// Starts the job through the manager with a TimerConfig entry of its own (due 0, a period
    /// longer than the test) and stops it once the server got the request, which waits for the run
    /// to finish.
    /// </summary>
    private async Task RunThroughManagerAsync(Job job, string route, string method)
    {
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["TimerConfig:0:Name"] = job.GetType().Name,
            ["TimerConfig:0:Due"] = "0",
            ["TimerConfig:0:Period"] = "600000",
        }).Build();
        var manager = new ConfigurationFileJobManager(new AppSettingsConfiguration(configuration), NullLogger<ConfigurationFileJobManager>.Instance);
        manager.AddJob(job);

        var running = manager.StartJobsAsync(CancellationToken.None);
        var watch = Stopwatch.StartNew();
        while ((await ReceivedAsync(route, method)).Count == 0)
        {
            Assert.True(watch.ElapsedMilliseconds < 20000, $"{method} {route} not received");
            await Task.Delay(20);
        }
        await manager.StopAllJobsAsync();
        await running;
    }

    /// <summary>
    /// Answers each command line ("tool args") with its output; any other prints nothing and exits
    /// with 1, as a missing tool would.
    /// </summary>
    private static IProcessHelper Commands(Dictionary<string, string> outputs)
    {
        var helper = Substitute.For<IProcessHelper>();
        helper.LaunchProcess(default, default, default, out _, out _, out _, default, default)
            .ReturnsForAnyArgs(call =>
            {
                var command = $"{call.ArgAt<string>(0)} {call.ArgAt<string>(1)}".Trim();
                var known = outputs.TryGetValue(command, out var output);
                call[3] = known ? output.ReplaceLineEndings("\n") + "\n" : string.Empty;
                call[4] = string.Empty;
                call[5] = known ? 0 : 1;
                return true;
            });
        return helper;
    }

    private sealed class ListLogger<T> : ILogger<T>
    {
        public List<(LogLevel Level, string Message)> Entries { get; } = new();
        public IDisposable BeginScope<TState>(TState state) where TState : notnull => null;
        public bool IsEnabled(LogLevel logLevel) => true;
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            => Entries.Add((logLevel, formatter(state, exception)));
    }

    [Fact]
    public async Task VerificaUsuarioSendsTheLoggedInUserWhenItChanged()
    {
        var service = new InformacoesDispositivoService(new InformacoesDispositivoRepository(Context()));
        await service.AddOrUpdateAsync(new InformacoesDispositivo("estacao-exemplo", "Debian GNU/Linux 12", "8", "1.0", "0", "0",
            "02:00:00:00:01:00", 4, "x64", false, processador: "Intel Core i5", usuarioLogado: "usuario-anterior"));
        var systemInfo = new LinuxSystemInfo(new FileSystem(), new ProcessHelper(), Substitute.For<INetworkManager>(), NullLogger<LinuxSystemInfo>.Instance);
        var job = new VerificaUsuarioJob(new AsyncTimer(), service, systemInfo, _mapper,
            new InventoryServerUpdater(DeviceAPI(), Substitute.For<IJsonPatcher>()), NullLogger<VerificaUsuarioJob>.Instance);

        await RunThroughManagerAsync(job, "api/Dispositivo", "PUT");

        // Whoever "who" shows on this machine, nobody included.
        var user = await systemInfo.GetUserNameAsync();
        var put = Assert.Single(await ReceivedAsync("api/Dispositivo", "PUT"));
        Assert.Equal(DeviceToken, put["token"]!.GetValue<string>());
        Assert.Equal((user, "estacao-exemplo"), (put["body"]!["usuario_logado"]?.GetValue<string>() ?? string.Empty, put["body"]!["hostname"]!.GetValue<string>()));
        var stored = await new InformacoesDispositivoService(new InformacoesDispositivoRepository(Context())).GetAsync();
        Assert.Equal(user, stored.UsuarioLogado ?? string.Empty);
    }

    [Fact]
    public async Task ArmazenamentoSendsTheStorageUnitsTheFirstTimeAndSavesThem()
    {
        var helper = Commands(new Dictionary<string, string>
        {
            ["fdisk -l"] = """
                Disk /dev/vda: 20 GiB, 21474836480 bytes, 41943040 sectors
                Units: sectors of 1 * 512 = 512 bytes
                Disklabel type: gpt

                Device     Start      End  Sectors Size Type
                /dev/vda1   2048 41943006 41940959  20G Linux filesystem
                """,
            ["df -hk"] = """
                Filesystem     1K-blocks    Used Available Use% Mounted on
                tmpfs            1617552    2092   1615460   1% /run
                /dev/vda1       20509264 5242880  14201856  27% /
                """,
            ["blkid /dev/vda1"] = "/dev/vda1: UUID=\"0b7f6c2e-91d4-4a3b-8e5f-7a6b5c4d3e2f\" BLOCK_SIZE=\"4096\" TYPE=\"ext4\" PARTUUID=\"3f2a9c1e-8b1d-4c55-9a7e-2d0c6b1f4e21\"",
            ["lsblk -ndo PKNAME /dev/vda1"] = "vda",
            ["lsblk -o PARTUUID /dev/vda1"] = "PARTUUID\n3f2a9c1e-8b1d-4c55-9a7e-2d0c6b1f4e21",
            ["lsblk -o ROTA /dev/vda1"] = "ROTA\n   1",
            ["lsblk -o TRAN /dev/vda"] = "TRAN\nvirtio",
            ["lsblk -o MODEL /dev/vda"] = "MODEL\nQEMU HARDDISK",
        });
        var systemInfo = new LinuxSystemInfo(new FileSystem(), helper, Substitute.For<INetworkManager>(), NullLogger<LinuxSystemInfo>.Instance);
        var storage = new LinuxStorageInfo(systemInfo, new FdiskParser(helper), new DfParser(helper), new BlkIdParser(helper),
            new LsblkParser(helper), new LshwDiskParser(helper), new SmartctlParser(helper, NullLogger<SmartctlParser>.Instance));
        var job = new ArmazenamentoJob(new AsyncTimer(), storage, new ArmazenamentoService(new ArmazenamentoRepository(Context())),
            _mapper, DeviceAPI(), NullLogger<ArmazenamentoJob>.Instance);

        await RunThroughManagerAsync(job, "api/DispositivoDevices", "POST");

        // Nothing was saved yet, so the server's list is cleared before the units are sent.
        Assert.Single(await ReceivedAsync("api/DispositivoDevices/lista", "DELETE"));
        var unit = Assert.Single(await ReceivedAsync("api/DispositivoDevices", "POST"))["body"]!["dto"]!;
        Assert.Equal(("3f2a9c1e-8b1d-4c55-9a7e-2d0c6b1f4e21", "virtio", "QEMU HARDDISK"),
            (unit["sid"]!.GetValue<string>(), unit["tipo_interface"]!.GetValue<string>(), unit["modelo"]!.GetValue<string>()));
        var saved = Assert.Single(await Context().Set<Armazenamento>().ToListAsync());
        Assert.Equal("3f2a9c1e-8b1d-4c55-9a7e-2d0c6b1f4e21", saved.Sid);
    }

    [Fact]
    public async Task GatilhoDispositivoStoresTheServicesToWatchAndRunsTheDueScripts()
    {
        var state = _server.Services.GetRequiredService<ServerState>();
        lock (state.Lock)
        {
            state.Empresas[0]["gatilhos"]!["scripts"]!["Diretivas"]!.AsArray().Add(JsonNode.Parse("""
                { "descricao": "Limpeza", "TipoDiretiva": 1, "tipo_continuo": "60", "is_ativo": true,
                  "Scripts": [ { "id": 7, "descricao": "limpa-temp", "script": "rm -rf /tmp/cache", "ExtencaoScript": 3 } ] }
                """));
        }
        var scriptRunner = Substitute.For<IScriptRunner>();
        scriptRunner.RunAsync(default).ReturnsForAnyArgs(ValueTask.FromResult(Substitute.For<IScriptResult>()));
        var job = new GatilhoDispositivoJob(new AsyncTimer(), new GatilhoDispositivoAPI(Client()), _mapper,
            new ScriptVerifierFacade(new TarefaAgendadaService(new TarefaAgendadaRepository(Context())), scriptRunner, NullLogger<ScriptVerifierFacade>.Instance),
            new MonitoringParametersVerifier(new ParametroMonitoramentoService(new ParametroMonitoramentoRepository(Context())),
                new PassoMonitoramentoService(new PassoMonitoramentoRepository(Context())), NullLogger<MonitoringParametersVerifier>.Instance),
            NullLogger<GatilhoDispositivoJob>.Instance);

        await RunThroughManagerAsync(job, "api/gatilho-dispositivo/buscar", "GET");

        var service = Assert.Single(await Context().Set<ParametroMonitoramento>().ToListAsync());
        Assert.Equal(("servico-exemplo", false), (service.NomeServico, service.Finalizado));
        await scriptRunner.Received(1).RunAsync(Arg.Is<TarefaAgendada>(x => x.Nome == "limpa-temp" && x.Script == "rm -rf /tmp/cache"), Arg.Any<int>());
        var task = Assert.Single(await Context().Set<TarefaAgendada>().ToListAsync());
        Assert.Equal((TipoDiretiva.Continuo, TimeSpan.FromMinutes(60), TipoExtensaoScript.sh), (task.Tipo, task.Hora.Value, task.TipoScript));
        Assert.NotNull(task.UltimaExecucao);
    }

    [Fact]
    public async Task GestorAcessoRemotoAsksWhetherRemoteAccessIsAllowed()
    {
        SetDevice("utiliza_acesso_remoto", false);
        var getscreen = new LinuxGetscreenOperations(CurrentProcess(), new FileSystem(), new ProcessHelper(), NullLogger<LinuxGetscreenOperations>.Instance);
        var job = new GestorAcessoRemotoJob(new AsyncTimer(), null,
            new LinuxRemoteAccessUninstaller(getscreen, NullLogger<LinuxRemoteAccessUninstaller>.Instance),
            new RemoteAccessAPI(Client()), NullLogger<GestorAcessoRemotoJob>.Instance);

        await RunThroughManagerAsync(job, "api/configuracao/acesso-remoto/dispositivo", "GET");

        var check = Assert.Single(await ReceivedAsync("api/configuracao/acesso-remoto/dispositivo", "GET"));
        Assert.Equal((DeviceToken, 200), (check["token"]!.GetValue<string>(), check["status"]!.GetValue<int>()));
    }

    [Fact]
    public async Task DesinstalaAgenteOnADeactivatedDeviceLooksForTheAgentsPackageAndKeepsRunningWithoutIt()
    {
        SetDevice("is_ativo", false);
        var lifetime = Substitute.For<IHostApplicationLifetime>();
        var logger = new ListLogger<DesinstalaAgenteJob>();
        var job = new DesinstalaAgenteJob(new AsyncTimer(), DeviceAPI(),
            new LinuxAgentUninstaller(CurrentProcess(), new ProcessHelper(), NullLogger<LinuxAgentUninstaller>.Instance), lifetime, logger);

        await RunThroughManagerAsync(job, "api/dispositivo/status", "GET");

        Assert.Single(await ReceivedAsync("api/dispositivo/status", "GET"));
        // The agent's program in the temporary folder belongs to no package.
        Assert.Contains((LogLevel.Error, Resources.MSG_NO_SOFTWARE_FOUND_TO_REMOVE), logger.Entries);
        lifetime.DidNotReceive().StopApplication();
    }

    [Fact]
    public async Task EnviarLogsSendsTheSavedErrorsAndRemovesThem()
    {
        var logService = new LogService(new LogRepository(Context()));
        await logService.AddAsync(new Log("Falha ao ler /etc/os-release"));
        await logService.AddAsync(new Log("Falha ao enviar o inventário"));
        var job = new EnviarLogsJob(new AsyncTimer(),
            new SendLogsFacade(new LogService(new LogRepository(Context())), new SendLogAPI(Client()), NullLogger<SendLogsFacade>.Instance),
            NullLogger<EnviarLogsJob>.Instance);

        await RunThroughManagerAsync(job, "api/dispositivos/v2/logs", "POST");

        var sent = Assert.Single(await ReceivedAsync("api/dispositivos/v2/logs", "POST"))["body"]!.AsArray();
        Assert.Equal(new[] { "Falha ao ler /etc/os-release", "Falha ao enviar o inventário" }, sent.Select(x => x!.GetValue<string>()));
        Assert.Empty(await Context().Set<Log>().ToListAsync());
    }

    [Fact]
    public async Task SoftwaresInstaladosSendsTheProgramsAddedRemovedAndUpdated()
    {
        var programs = new ProgramaService(new ProgramaRepository(Context()));
        await programs.AddAsync(_mapper.Map<Programa>(new ProgramaModel("Editor Exemplo", null, "1.0.0", chaveRegistro: "editor-exemplo")));
        await programs.AddAsync(_mapper.Map<Programa>(new ProgramaModel("Visualizador Antigo", null, "0.9", chaveRegistro: "visualizador-antigo")));
        var installedSoftware = Substitute.For<IInstalledSoftware>();
        installedSoftware.GetInstalledSoftwaresAsync().Returns(new[]
        {
            new ProgramaModel("Editor Exemplo", null, "1.1.0", chaveRegistro: "editor-exemplo"),
            new ProgramaModel("Planilha Exemplo", new DateTime(2024, 3, 5), "2.0", chaveRegistro: "planilha-exemplo"),
        });
        var deviceAPI = DeviceAPI();
        var job = new SoftwaresInstaladosJob(new AsyncTimer(),
            new InformInstalledSoftwaresFacade(installedSoftware, new ProgramaService(new ProgramaRepository(Context())), deviceAPI, _mapper, NullLogger<InformInstalledSoftwaresFacade>.Instance),
            NullLogger<SoftwaresInstaladosJob>.Instance);

        await RunThroughManagerAsync(job, "api/DispositivoProgramas/v2/versao", "PUT");

        Assert.Empty(await ReceivedAsync("api/DispositivoProgramas/lista", "DELETE"));
        Assert.Equal("visualizador-antigo", Assert.Single(await ReceivedAsync("api/DispositivoProgramas/exclui", "PUT"))["body"]!["chaveRegistro"]!.GetValue<string>());
        // The server's list, seeded with the editor at 1.0.0, now holds what the machine has.
        var server = (await deviceAPI.GetAllSoftwaresAsync()).OrderBy(x => x.descricao).ToList();
        Assert.Equal(new[] { ("Editor Exemplo", "1.1.0"), ("Planilha Exemplo", "2.0") }, server.Select(x => (x.descricao, x.versao)));
        var saved = (await Context().Set<Programa>().ToListAsync()).OrderBy(x => x.Nome).ToList();
        Assert.Equal(new[] { ("Editor Exemplo", "1.1.0"), ("Planilha Exemplo", "2.0") }, saved.Select(x => (x.Nome, x.Versao)));
    }

    [Fact]
    public async Task EscaneamentoRedeRunsThePendingScanAndSendsWhatItFound()
    {
        var networkManager = Substitute.For<INetworkManager>();
        networkManager.GetMask(default).ReturnsForAnyArgs("255.255.255.0");
        var scanner = Substitute.For<INetworkScanner>();
        scanner.RunAsync(default, default, default).ReturnsForAnyArgs(_ =>
        {
            scanner.NetworkDeviceFound += Raise.EventWith(scanner, new NetworkDeviceFoundEventArgs("192.168.0.20", "02:00:00:00:02:00", "impressora", 64));
            return true;
        });
        var facade = new NetworkScannerFacade(scanner, networkManager, _mapper, new ScannerAPI(Client()), NullLogger<NetworkScannerFacade>.Instance);
        var systemInfo = new LinuxSystemInfo(new FileSystem(), new ProcessHelper(), networkManager, NullLogger<LinuxSystemInfo>.Instance);
        var job = new EscaneamentoRedeJob(new AsyncTimer(), systemInfo, new ScannerAPI(Client()), facade, _mapper, NullLogger<EscaneamentoRedeJob>.Instance);

        await RunThroughManagerAsync(job, "api/scanner/finalizar", "POST");

        // The seed's pending scan 1 asks for 500 ms pings and batches of 20 devices.
        Assert.Equal(TimeSpan.FromMilliseconds(500), scanner.IcmpTimeout);
        var device = Assert.Single(Assert.Single(await ReceivedAsync("api/dispositivos/escaneados", "POST"))["body"]!["devicesList"]!.AsArray())!;
        Assert.Equal((1, "192.168.0.20", "02:00:00:00:02:00", "255.255.255.0"),
            (device["escaneamento_id"]!.GetValue<int>(), device["ip"]!.GetValue<string>(), device["macaddress"]!.GetValue<string>(), device["mascara"]!.GetValue<string>()));
        Assert.Equal(1, Assert.Single(await ReceivedAsync("api/scanner/finalizar", "POST"))["body"]!["scanId"]!.GetValue<int>());
    }

    [Fact]
    public async Task ScriptTasksFollowTheDirectivesAndRunOnlyWhenDue()
    {
        var tasks = new TarefaAgendadaService(new TarefaAgendadaRepository(Context()));
        var runner = Substitute.For<IScriptRunner>();
        var facade = new ScriptVerifierFacade(tasks, runner, NullLogger<ScriptVerifierFacade>.Instance);
        var ran = new List<string>();
        runner.RunAsync(Arg.Do<TarefaAgendada>(x => ran.Add(x.Nome)), Arg.Any<int>()).Returns(ValueTask.FromResult(Substitute.For<IScriptResult>()));
        var hourly = Directive("Limpeza", TipoDiretiva.Continuo, "a1", x => x.tipo_continuo = "01:00");
        var weekly = Directive("Backup", TipoDiretiva.Semanal, "b1", x => (x.tipo_semanal_dias, x.tipo_semanal_hora) = ($"{(int)DateTime.Now.DayOfWeek}", "00:00"));
        var inactive = Directive("Antiga", TipoDiretiva.Continuo, "c1", x => (x.tipo_continuo, x.is_ativo) = ("5", false));

        await facade.VerifyScripts(new() { Diretivas = new() { hourly, weekly, inactive } });
        Assert.Equal(new[] { "a1", "b1" }, ran);

        // Both ran just now: the hourly one waits for its hour, the weekly one for another day.
        ran.Clear();
        await facade.VerifyScripts(new() { Diretivas = new() { hourly, weekly, inactive } });
        Assert.Empty(ran);

        await facade.VerifyScripts(new() { Diretivas = new() { weekly, inactive } });
        var stored = await new TarefaAgendadaService(new TarefaAgendadaRepository(Context())).GetAllAsync();
        Assert.Equal(new[] { "b1", "c1" }, stored.Select(x => x.Nome).Order());
        Assert.Equal(DateTime.Now.DayOfWeek, Assert.Single(stored.Single(x => x.Nome == "b1").DiasSemanaTarefaAgendada).DiaDaSemana);
        Assert.Empty(ran);
    }

    private static Talsaria.Helpdesk.Agente.Application.DTOs.DiretivaDTO Directive(string name, TipoDiretiva type, string script, Action<Talsaria.Helpdesk.Agente.Application.DTOs.DiretivaDTO> schedule)
    {
        var directive = new Talsaria.Helpdesk.Agente.Application.DTOs.DiretivaDTO
        {
            descricao = name,
            TipoDiretiva = type,
            is_ativo = true,
            Scripts = new() { new() { id = 1, descricao = script, script = "echo ok", ExtencaoScript = TipoExtensaoScript.sh } }
        };
        schedule(directive);
        return directive;
    }

    [Fact]
    public async Task TheLoggedInUserIsTheGraphicalSessionsElseALocalOneElseAny()
    {
        async Task<string> UserOf(string who) =>
            await new LinuxSystemInfo(new FileSystem(), Commands(new() { ["who"] = who }), Substitute.For<INetworkManager>(), NullLogger<LinuxSystemInfo>.Instance).GetUserNameAsync();

        Assert.Equal("maria", await UserOf("""
            joao     pts/0        2024-05-01 08:02 (10.0.0.5)
            root     tty1         2024-05-01 07:58
            maria    :0           2024-05-01 08:00 (:0)
            """));
        Assert.Equal("root", await UserOf("""
            joao     pts/0        2024-05-01 08:02 (10.0.0.5)
            root     tty1         2024-05-01 07:58
            """));
        Assert.Equal("joao", await UserOf("joao     pts/0        2024-05-01 08:02 (10.0.0.5)"));
        Assert.Equal(string.Empty, await UserOf(string.Empty));
    }

    [Fact]
    public async Task TheAgentIsRemovedWithThePackageThatInstalledItsProgram()
    {
        var program = Path.Combine(_root, LinuxAgentUninstaller.AGENT_PROGRAM);
        var helper = Commands(new()
        {
            [$"dpkg -S \"{program}\""] = $"talsaria-agente:amd64: {program}",
            ["dpkg -r talsaria-agente"] = "Removing talsaria-agente (2.0.0) ...",
        });

        Assert.True(await new LinuxAgentUninstaller(CurrentProcess(), helper, NullLogger<LinuxAgentUninstaller>.Instance).RemoveAgentAsync());
        helper.Received(1).LaunchProcess("dpkg", "-r talsaria-agente", Arg.Any<int>(), out Arg.Any<string>(), out Arg.Any<string>(), out Arg.Any<int>(), Arg.Any<Dictionary<string, string>>(), Arg.Any<System.Text.Encoding>());

        var unpackaged = Commands(new());
        await Assert.ThrowsAsync<SoftwareNotFoundException>(() => new LinuxAgentUninstaller(CurrentProcess(), unpackaged, NullLogger<LinuxAgentUninstaller>.Instance).RemoveAgentAsync());
    }
}
