using System.Text.Json.Nodes;
using AutoMapper;
using HelpdeskServer.Store;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Job;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.UserInfo;
using Talsaria.Helpdesk.Agente.Application.Jobs;
using Talsaria.Helpdesk.Agente.Application.Jobs.Facade;
using Talsaria.Helpdesk.Agente.Application.Network;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Software;
using Talsaria.Helpdesk.Agente.CrossCutting.Jobs;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Exceptions;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Infrastructure.OSInfo;
using Talsaria.Helpdesk.Agente.Infrastructure.Software;
using Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo;
using Resources = Talsaria.Helpdesk.Agente.Linguagem.Resources;

namespace Talsaria.Helpdesk.Agente.Tests.Jobs;

/// <summary>
/// Each Linux job once, as the program runs it: resolved with the others from the services
/// Program.AddServices registers, started by the job manager from a TimerConfig entry of its own
/// (due 0, a period longer than the test), against the stand-in server and a migrated SQLite file,
/// reading this machine. Only the internal address is made 127.0.0.1/29, so a scan pings six loopback addresses.
/// </summary>
[Collection(AgentEnvironment.Collection)]
public class AgentJobsTests : IAsyncLifetime
{
    private readonly string _folder = Directory.CreateTempSubdirectory("talsaria-agente-").FullName;
    private AgentEnvironment _environment;
    private IHost _host;

    public async Task InitializeAsync()
    {
        _environment = await AgentEnvironment.StartAsync();
        _host = _environment.BuildHost(AgentEnvironment.LoopbackNetwork);
        await Get<TalsariaDbContext>().Database.MigrateAsync();
        await Get<IConfiguracaoService>().UpdateTokenAsync(AgentEnvironment.DeviceToken);
        DBLoggerExtensions.ScopeFactory = Get<IServiceScopeFactory>();
    }

    public async Task DisposeAsync()
    {
        DBLoggerExtensions.ScopeFactory = null;
        _host.Dispose();
        await _environment.DisposeAsync();
        Directory.Delete(_folder, true);
    }

    private T Get<T>() => _host.Services.GetRequiredService<T>();

    /// <summary>
    /// Changes the server's data, as the server holds it.
    /// </summary>
    private void OnServer(Action<ServerState> change)
    {
        var state = _environment.ServerState;
        lock (state.Lock)
        {
            change(state);
        }
    }

    /// <summary>
    /// Starts the job's entry through the manager, with every job added as RunAsync adds them, and
    /// stops them once the server got the request, which waits for the run to finish.
    /// </summary>
    private async Task RunAsync<TJob>(string route, string method) where TJob : Job
    {
        _environment.Configuration["TimerConfig:0:Name"] = typeof(TJob).Name;
        _environment.Configuration["TimerConfig:0:Due"] = "0";
        _environment.Configuration["TimerConfig:0:Period"] = "600000";
        var manager = Get<IJobManager>();
        manager.AddJobsFromServiceProvider(_host.Services);

        var running = manager.StartJobsAsync(CancellationToken.None);
        var limit = DateTime.UtcNow.AddSeconds(60);
        while ((await _environment.ReceivedAsync(route, method)).Count == 0)
        {
            Assert.True(DateTime.UtcNow < limit, $"{method} {route} not received");
            await Task.Delay(20);
        }
        await manager.StopAllJobsAsync();
        await running;
    }

    [Fact]
    public async Task VerificaUsuarioSendsTheLoggedInUserWhenItChanged()
    {
        await Get<IInformacoesDispositivoService>().AddOrUpdateAsync(new InformacoesDispositivo("estacao-exemplo", "Debian GNU/Linux 12", "8", "1.0", "0", "0",
            "02:00:00:00:01:00", 4, "x64", false, processador: "Intel Core i5", usuarioLogado: "usuario-anterior"));

        await RunAsync<VerificaUsuarioJob>("api/Dispositivo", "PUT");

        // Whoever "who" shows on this machine, nobody included.
        var user = await Get<ISystemInfo>().GetUserNameAsync();
        var put = Assert.Single(await _environment.ReceivedAsync("api/Dispositivo", "PUT"));
        Assert.Equal(AgentEnvironment.DeviceToken, (string)put["token"]);
        Assert.Equal((user, "estacao-exemplo"), ((string)put["body"]!["usuario_logado"] ?? string.Empty, (string)put["body"]!["hostname"]));
        Assert.Equal(user, (await Get<IInformacoesDispositivoService>().GetAsync()).UsuarioLogado ?? string.Empty);
    }

    [Fact]
    public async Task ArmazenamentoSendsThisMachinesStorageUnitsTheFirstTimeAndSavesThem()
    {
        await RunAsync<ArmazenamentoJob>("api/DispositivoDevices/lista", "DELETE");

        // Nothing was saved yet, so the server's list was cleared before the units were sent.
        var units = (await Get<IStorageInfo>().GetStorageUnitsAsync()).Select(x => x.Sid).Order();
        var sent = (await _environment.ReceivedAsync("api/DispositivoDevices", "POST")).Select(x => (string)x["body"]!["dto"]!["sid"]);
        Assert.Equal(units, sent.Order());
        Assert.Equal(units, (await Get<TalsariaDbContext>().Set<Armazenamento>().ToListAsync()).Select(x => x.Sid).Order());
    }

    [Fact]
    public async Task GatilhoDispositivoStoresTheServicesToWatchAndRunsTheDueScripts()
    {
        var mark = Path.Combine(_folder, "executou");
        OnServer(state => state.Empresas[0]["gatilhos"]!["scripts"]!["Diretivas"]!.AsArray().Add(JsonNode.Parse($$"""
            { "descricao": "Marca", "TipoDiretiva": 1, "tipo_continuo": "60", "is_ativo": true,
              "Scripts": [ { "id": 7, "descricao": "marca-execucao", "script": "touch {{mark}}", "ExtencaoScript": 3 } ] }
            """)));

        await RunAsync<GatilhoDispositivoJob>("api/gatilho-dispositivo/buscar", "GET");

        var service = Assert.Single(await Get<TalsariaDbContext>().Set<ParametroMonitoramento>().ToListAsync());
        Assert.Equal(("servico-exemplo", false), (service.NomeServico, service.Finalizado));
        Assert.True(File.Exists(mark));
        var task = Assert.Single(await Get<TalsariaDbContext>().Set<TarefaAgendada>().ToListAsync());
        Assert.Equal((TipoDiretiva.Continuo, TimeSpan.FromMinutes(60), TipoExtensaoScript.sh), (task.Tipo, task.Hora.Value, task.TipoScript));
        Assert.NotNull(task.UltimaExecucao);
    }

    [Fact]
    public async Task GestorAcessoRemotoAsksWhetherRemoteAccessIsAllowed()
    {
        OnServer(state => state.DeviceByToken(AgentEnvironment.DeviceToken)["utiliza_acesso_remoto"] = false);

        await RunAsync<GestorAcessoRemotoJob>("api/configuracao/acesso-remoto/dispositivo", "GET");

        var check = Assert.Single(await _environment.ReceivedAsync("api/configuracao/acesso-remoto/dispositivo", "GET"));
        Assert.Equal((AgentEnvironment.DeviceToken, 200), ((string)check["token"], (int)check["status"]));
    }

    [Fact]
    public async Task DesinstalaAgenteOnADeactivatedDeviceLooksForTheAgentsPackageAndKeepsRunningWithoutIt()
    {
        OnServer(state => state.DeviceByToken(AgentEnvironment.DeviceToken)["is_ativo"] = false);

        await RunAsync<DesinstalaAgenteJob>("api/dispositivo/status", "GET");

        // The agent's program in the test's folder belongs to no package.
        Assert.Equal(Resources.MSG_NO_SOFTWARE_FOUND_TO_REMOVE, Assert.Single(await Get<ILogService>().GetAllAsync()).Mensagem);
        Assert.False(Get<IHostApplicationLifetime>().ApplicationStopping.IsCancellationRequested);
    }

    [Fact]
    public async Task EnviarLogsSendsTheSavedErrorsAndRemovesThem()
    {
        await Get<ILogService>().AddAsync(new Log("Falha ao ler /etc/os-release"));
        await Get<ILogService>().AddAsync(new Log("Falha ao enviar o inventário"));

        await RunAsync<EnviarLogsJob>("api/dispositivos/v2/logs", "POST");

        var sent = Assert.Single(await _environment.ReceivedAsync("api/dispositivos/v2/logs", "POST"))["body"]!.AsArray();
        Assert.Equal(new[] { "Falha ao ler /etc/os-release", "Falha ao enviar o inventário" }, sent.Select(x => (string)x));
        Assert.Empty(await Get<ILogService>().GetAllAsync());
    }

    [Fact]
    public async Task MonitoramentoPersonalizadoRunsTheStepOfAStoppedServiceAndStoresItFinished()
    {
        // The systemctl stand-in lists systemd-timesyncd.service as inactive and cron.service as
        // running; a plain name finds its unit.
        var parametro = new ParametroMonitoramento(TipoCondicao.ServicoParado, "systemd-timesyncd", GatilhoAcao.Reiniciar, TipoAcao.UnicaVez, null, false);
        await Get<IParametroMonitoramentoService>().AddAsync(parametro);
        await Get<IParametroMonitoramentoService>().AddAsync(new ParametroMonitoramento(TipoCondicao.ServicoParado, "cron", GatilhoAcao.EnviarAlerta, TipoAcao.UnicaVez, null, false));
        var passo = new PassoMonitoramento(1, TipoPeriodo.dias, 1, TipoAcao.UnicaVez, GatilhoAcao.EnviarAlerta, "-", 0, DateTime.Now, false) { ParametroMonitoramento = parametro };
        await Get<IPassoMonitoramentoService>().AddAsync(passo);

        await RunAsync<MonitoramentoPersonalizadoJob>("api/alerta/windows", "POST");

        var alert = Assert.Single(await _environment.ReceivedAsync("api/alerta/windows", "POST"))["body"]!;
        Assert.Equal("O serviço systemd-timesyncd está parado.", (string)alert["descricao"]);
        var stored = Assert.Single(await Get<TalsariaDbContext>().Set<PassoMonitoramento>().ToListAsync());
        Assert.Equal((1, true), (stored.TotalVerificacao, stored.Finalizado));
        Assert.True((await Get<TalsariaDbContext>().Set<ParametroMonitoramento>().SingleAsync(x => x.NomeServico == "systemd-timesyncd")).Finalizado);
    }

    [Fact]
    public async Task MonitoramentoProcessoSendsTheProcessesRunAndClearsThem()
    {
        await RunAsync<MonitoramentoProcessoJob>("api/processo/criar-lista", "POST");

        var sent = Assert.Single(await _environment.ReceivedAsync("api/processo/criar-lista", "POST"))["body"]!["dto"]!.AsArray();
        Assert.Contains(sent, x => (string)x!["ProcessName"] == System.Diagnostics.Process.GetCurrentProcess().ProcessName);
        Assert.Empty(await Get<IExecucaoProcessoService>().GetAllAsync());
    }

    [Fact]
    public async Task SoftwaresInstaladosSendsTheProgramsAddedRemovedAndUpdated()
    {
        var installed = (await Get<IInstalledSoftware>().GetInstalledSoftwaresAsync()).Distinct().ToList();
        var mapper = Get<IMapper>();
        var kept = installed[0];
        await Get<IProgramaService>().AddAsync(mapper.Map<Programa>(new ProgramaModel(kept.Nome, null, "0.0-anterior", chaveRegistro: kept.ChaveRegistro)));
        await Get<IProgramaService>().AddAsync(mapper.Map<Programa>(new ProgramaModel("Visualizador Antigo", null, "0.9", chaveRegistro: "visualizador-antigo")));

        await RunAsync<SoftwaresInstaladosJob>("api/DispositivoProgramas/v2/versao", "PUT");

        Assert.Empty(await _environment.ReceivedAsync("api/DispositivoProgramas/lista", "DELETE"));
        Assert.Equal("visualizador-antigo", (string)Assert.Single(await _environment.ReceivedAsync("api/DispositivoProgramas/exclui", "PUT"))["body"]!["chaveRegistro"]);
        var version = Assert.Single(await _environment.ReceivedAsync("api/DispositivoProgramas/v2/versao", "PUT"))["body"]!;
        Assert.Equal((kept.ChaveRegistro, kept.Versao), ((string)version["chaveRegistro"], (string)version["versao"]));
        Assert.Equal(installed.Count - 1, (await _environment.ReceivedAsync("api/DispositivoProgramas/criar", "POST")).Count);
        var saved = await Get<IProgramaService>().GetAllAsync();
        Assert.Equal(installed.Select(x => (x.ChaveRegistro, x.Versao)).Order(), saved.Select(x => (x.ChaveRegistro, x.Versao)).Order());
    }

    [Fact]
    public async Task EscaneamentoRedeRunsThePendingScanAndSendsWhatItFound()
    {
        await RunAsync<EscaneamentoRedeJob>("api/scanner/finalizar", "POST");

        // The seed's pending scan 1 asks for 500 ms pings, around the agent's internal address (loopback here).
        Assert.Equal(TimeSpan.FromMilliseconds(500), Get<INetworkScanner>().IcmpTimeout);
        var ip = await Get<ISystemInfo>().GetInternalIPAsync();
        var devices = (await _environment.ReceivedAsync("api/dispositivos/escaneados", "POST")).SelectMany(x => x["body"]!["devicesList"]!.AsArray());
        Assert.All(devices, x => Assert.Equal((1, "255.255.255.248", true), ((int)x!["escaneamento_id"], (string)x["mascara"], AgentEnvironment.InSmallNetwork((string)x["ip"], ip))));
        Assert.Equal(1, (int)Assert.Single(await _environment.ReceivedAsync("api/scanner/finalizar", "POST"))["body"]!["scanId"]);
    }

    [Fact]
    public async Task MonitoramentoHardwareSendsThisMachinesReadingsUnderTheServersSettings()
    {
        // The start stores the server's settings before the jobs run.
        await Get<IUpdateMonitoringConfigurationInfo>().UpdateConfigurationsAsync();

        await RunAsync<MonitoramentoHardwareJob>("api/monitoramento-dispositivo", "POST");

        var logs = Assert.Single(await _environment.ReceivedAsync("api/monitoramento-dispositivo", "POST"))["body"]!["logs"]!.AsArray();
        var ram = logs.Single(x => (int)x!["tipo_monitoramento"] == (int)TipoMonitoramento.Memoria)!;
        Assert.InRange((double)ram["total_memoria_utilizado"], 0.1, 100);
        Assert.Contains(logs, x => (int)x!["tipo_monitoramento"] == (int)TipoMonitoramento.CPU);
    }

    [Fact]
    public async Task MonitoramentoAlertaSendsTheAlertPastTheServersLimit()
    {
        OnServer(state => state.Empresas[0]["parametros_alerta"]!["configuracao_memoria_ram"]!["condicao_alerta"] = 0);

        await RunAsync<MonitoramentoAlertaJob>("api/alerta/windows/multiplos", "POST");

        var sent = Assert.Single(await _environment.ReceivedAsync("api/alerta/windows/multiplos", "POST"))["body"]!["alertas"]!.AsArray();
        Assert.Equal(((int)TipoAlerta.UsoDeMemoriaRam, (int)GravidadeAlerta.Critical), ((int)Assert.Single(sent)!["alerta_tipo_id"], (int)sent[0]!["gravidade_id"]));
    }

    [Fact]
    public async Task ScriptTasksFollowTheDirectivesAndRunOnlyWhenDue()
    {
        var ran = Path.Combine(_folder, "executadas");
        var facade = Get<IScriptVerifierFacade>();
        var hourly = Directive("Limpeza", TipoDiretiva.Continuo, "a1", ran, x => x.tipo_continuo = "01:00");
        var weekly = Directive("Backup", TipoDiretiva.Semanal, "b1", ran, x => (x.tipo_semanal_dias, x.tipo_semanal_hora) = ($"{(int)DateTime.Now.DayOfWeek}", "00:00"));
        var inactive = Directive("Antiga", TipoDiretiva.Continuo, "c1", ran, x => (x.tipo_continuo, x.is_ativo) = ("5", false));

        await facade.VerifyScripts(new() { Diretivas = new() { hourly, weekly, inactive } });
        Assert.Equal(new[] { "a1", "b1" }, File.ReadAllLines(ran));

        // Both ran just now: the hourly one waits for its hour, the weekly one for another day.
        await facade.VerifyScripts(new() { Diretivas = new() { hourly, weekly, inactive } });
        await facade.VerifyScripts(new() { Diretivas = new() { weekly, inactive } });

        Assert.Equal(new[] { "a1", "b1" }, File.ReadAllLines(ran));
        var stored = await Get<ITarefaAgendadaService>().GetAllAsync();
        Assert.Equal(new[] { "b1", "c1" }, stored.Select(x => x.Nome).Order());
        Assert.Equal(DateTime.Now.DayOfWeek, Assert.Single(stored.Single(x => x.Nome == "b1").DiasSemanaTarefaAgendada).DiaDaSemana);
    }

    private static DiretivaDTO Directive(string name, TipoDiretiva type, string script, string ran, Action<DiretivaDTO> schedule)
    {
        var directive = new DiretivaDTO
        {
            descricao = name,
            TipoDiretiva = type,
            is_ativo = true,
            Scripts = new() { new() { id = 1, descricao = script, script = $"echo {script} >> {ran}", ExtencaoScript = TipoExtensaoScript.sh } }
        };
        schedule(directive);
        return directive;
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

    [Fact]
    public async Task TheLoggedInUserIsTheGraphicalSessionsElseALocalOneElseAny()
    {
        async Task<string> UserOf(string who) =>
            await new LinuxSystemInfo(new System.IO.Abstractions.FileSystem(), Commands(new() { ["who"] = who }), Substitute.For<INetworkManager>(), NullLogger<LinuxSystemInfo>.Instance).GetUserNameAsync();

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

    /// <summary>
    /// dpkg answers through a substitute here, so nothing is removed from this machine.
    /// </summary>
    [Fact]
    public async Task TheAgentIsRemovedWithThePackageThatInstalledItsProgram()
    {
        var program = Path.Combine(AppContext.BaseDirectory, LinuxAgentUninstaller.AGENT_PROGRAM);
        var helper = Commands(new()
        {
            [$"dpkg -S \"{program}\""] = $"talsaria-agente:amd64: {program}",
            ["dpkg -r talsaria-agente"] = "Removing talsaria-agente (2.0.0) ...",
        });

        Assert.True(await new LinuxAgentUninstaller(new LinuxCurrentProcess(), helper, NullLogger<LinuxAgentUninstaller>.Instance).RemoveAgentAsync());
        helper.Received(1).LaunchProcess("dpkg", "-r talsaria-agente", Arg.Any<int>(), out Arg.Any<string>(), out Arg.Any<string>(), out Arg.Any<int>(), Arg.Any<Dictionary<string, string>>(), Arg.Any<System.Text.Encoding>());

        var unpackaged = Commands(new());
        await Assert.ThrowsAsync<SoftwareNotFoundException>(() => new LinuxAgentUninstaller(new LinuxCurrentProcess(), unpackaged, NullLogger<LinuxAgentUninstaller>.Instance).RemoveAgentAsync());
    }
}
