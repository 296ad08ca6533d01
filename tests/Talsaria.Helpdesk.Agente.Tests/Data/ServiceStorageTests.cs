using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using Talsaria.Helpdesk.Agente.Application.Jobs.Facade;
using Talsaria.Helpdesk.Agente.Application.Services;
using Talsaria.Helpdesk.Agente.Application.SoftwareInfo.Inventory;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Data.Repositories;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Tests.Data;

/// <summary>
/// The services over their repositories on a migrated SQLite file, each repository with its own
/// context as the transient registrations give them.
/// </summary>
[Collection(AgentEnvironment.Collection)]
public class ServiceStorageTests : IDisposable
{
    private readonly string _path = Path.Combine(Path.GetTempPath(), $"talsaria-agente-{Guid.NewGuid():N}.db");
    private readonly string _connectionString;
    private readonly List<TalsariaDbContext> _contexts = new();

    public ServiceStorageTests()
    {
        _connectionString = new SqliteConnectionStringBuilder { DataSource = _path, Pooling = false }.ToString();
        Context().Database.Migrate();
    }

    private TalsariaDbContext Context()
    {
        var context = MigrationTests.CreateContext(_connectionString);
        _contexts.Add(context);
        return context;
    }

    public void Dispose()
    {
        _contexts.ForEach(x => x.Dispose());
        File.Delete(_path);
    }

    [Fact]
    public async Task ConfigurationFieldsChangeOnTheOneRow()
    {
        var service = new ConfiguracaoService(new ConfiguracaoRepository(Context()));
        var verification = new DateTime(2024, 5, 1, 10, 30, 0);

        await service.UpdateTokenAsync("token-1");
        await service.UpdateIdentifierAsync("id-1");
        await service.UpdateLastUSBStateAsync(TipoBloqueioMidiaRemovivel.BloqueioTotal);
        await new ConfiguracaoService(new ConfiguracaoRepository(Context())).UpdateLastEventVerificationAsync(verification);

        var row = Assert.Single(await Context().Set<Configuracao>().ToListAsync());
        Assert.Equal(("token-1", "id-1"), (row.Token, row.Identificador));
        Assert.Equal(TipoBloqueioMidiaRemovivel.BloqueioTotal, row.EstadoBloqueioUsbAntesInstalacao);
        Assert.Equal(TipoBloqueioMidiaRemovivel.Liberado, row.EstadoBloqueioUsb);
        Assert.Equal(verification, row.UltimaVerificaoEventos);
    }

    [Fact]
    public async Task InventoryUpdatesKeepTheStoredRowsAndAddTheNewOnes()
    {
        var updater = new InventoryDatabaseUpdater(
            new InformacoesDispositivoService(new InformacoesDispositivoRepository(Context())),
            new DispositivoService(new DispositivoRepository(Context())),
            new PlacaDeVideoService(new PlacaDeVideoRepository(Context())),
            new ConexaoRedeService(new ConexaoRedeRepository(Context())),
            new DispositivoMemoriaService(new DispositivoMemoriaRepository(Context())),
            new SistemaService(new SistemaRepository(Context())));

        await updater.UpdateDeviceAsync(new Dispositivo { Nome = "pc-1", Papel = PapelDispositivo.Workstation });
        await updater.UpdateDeviceAsync(new Dispositivo { Nome = "pc-1", Papel = PapelDispositivo.Servidor });
        await updater.UpdateNetworkInterfacesAsync([new ConexaoRede("1", "eth0", "Ethernet", "Up"), new ConexaoRede("2", "wlan0", "Wireless", "Up")]);
        var eth0 = (await Context().Set<ConexaoRede>().SingleAsync(x => x.Nome == "eth0")).Id;
        await updater.UpdateNetworkInterfacesAsync([new ConexaoRede("1", "eth0", "Ethernet", "Up"), new ConexaoRede("3", "eth1", "Ethernet", "Down")]);

        var device = Assert.Single(await Context().Set<Dispositivo>().ToListAsync());
        Assert.Equal(PapelDispositivo.Servidor, device.Papel);
        var links = await Context().Set<ConexaoRede>().OrderBy(x => x.Nome).ToListAsync();
        Assert.Equal(["eth0", "eth1"], links.Select(x => x.Nome));
        Assert.Equal(eth0, links[0].Id);
    }

    [Fact]
    public async Task SessionsAndMonitoringSettingsAreUpdatedByTheirOwnKey()
    {
        var sessions = new SessaoRemotaService(new SessaoRemotaRepository(Context()));
        var settings = new ConfiguracaoMonitoramentoService(new ConfiguracaoMonitoramentoRepository(Context()));
        var session = new AcessoRemoto(10, "ana", DateTime.Now, false);

        await sessions.AddOrUpdateAsync(session);
        await sessions.AddOrUpdateAsync(new AcessoRemoto(11, "rui", DateTime.Now, false));
        session.Status = StatusSessaoRemota.EmAndamento;
        await sessions.AddOrUpdateAsync(session);
        await settings.AddOrUpdateAsync(new ConfiguracaoMonitoramento(TipoMonitoramento.CPU, 50, 90));
        await settings.AddOrUpdateAsync(new ConfiguracaoMonitoramento(TipoMonitoramento.Memoria, 60, 95));
        await settings.AddOrUpdateAsync(new ConfiguracaoMonitoramento(TipoMonitoramento.CPU, 70, 99));

        var stored = await Context().Set<AcessoRemoto>().OrderBy(x => x.IdSessao).ToListAsync();
        Assert.Equal([StatusSessaoRemota.EmAndamento, StatusSessaoRemota.AgAceitacao], stored.Select(x => x.Status));
        var cpu = Assert.Single(await Context().Set<ConfiguracaoMonitoramento>().Where(x => x.Tipo == TipoMonitoramento.CPU).ToListAsync());
        Assert.Equal((70, 99), (cpu.ValorInicial, cpu.ValorPico));
        Assert.Equal(2, await Context().Set<ConfiguracaoMonitoramento>().CountAsync());
    }

    [Fact]
    public async Task EventsAreMarkedSentAndTheSentOrOldestRemoved()
    {
        var events = new EventLogService(new EventLogRepository(Context()));
        foreach (var record in new[] { 1, 2, 3 })
            await events.AddAsync(new EventLog(4624, record, "2024-05-01", "Security", $"logon {record}", false));
        var ids = await Context().Set<EventLog>().OrderBy(x => x.RecordId).Select(x => x.Id).ToListAsync();

        Assert.Equal(1, await events.UpdateIsSentAsync(ids[1]));
        Assert.Equal(0, await events.UpdateIsSentAsync(-1));
        Assert.Equal([1, 3], (await events.GetNotSentAsync()).Select(x => x.RecordId).Order());
        Assert.True(await events.EventExistsAsync(x => x.RecordId == 3));
        Assert.Equal(1, await events.RemoveSentAsync());
        Assert.Equal(1, await events.RemoveOldestAsync());
        Assert.Equal(3, Assert.Single(await Context().Set<EventLog>().ToListAsync()).RecordId);

        await new LogService(new LogRepository(Context())).AddAsync(new Log("Falha ao gravar /tmp/a"));
        Assert.Equal("Falha ao gravar /tmp/a", Assert.Single(await Context().Set<Log>().ToListAsync()).Mensagem);
    }

    [Fact]
    public async Task AlertsAreFoundByTypeAndTagAndTruncated()
    {
        var repository = new AlertaSituacaoRepository(Context());
        var alerts = new AlertaSituacaoService(repository);

        await alerts.AddAsync(new AlertaSituacao { AlertaTipoId = TipoAlerta.EspacoEmDisco, Tag = "C:" });
        await alerts.AddAsync(new AlertaSituacao { AlertaTipoId = TipoAlerta.EspacoEmDisco, Tag = "D:", Situacao = EstadoAlerta.Sucesso });
        await alerts.AddAsync(new AlertaSituacao { AlertaTipoId = TipoAlerta.UsoDeMemoriaRam });

        Assert.Equal(EstadoAlerta.Sucesso, (await repository.GetLastAsync(TipoAlerta.EspacoEmDisco, "D:")).Situacao);
        Assert.NotNull(await repository.GetLastAsync(TipoAlerta.UsoDeMemoriaRam));
        Assert.Null(await repository.GetLastAsync(TipoAlerta.EspacoEmDisco));
        Assert.Equal(3, await alerts.TruncateDataAsync());
    }

    [Fact]
    public async Task MonitoringParametersAreStoredWithTheirStepsAndRemovedWithThem()
    {
        var verifier = new MonitoringParametersVerifier(
            new ParametroMonitoramentoService(new ParametroMonitoramentoRepository(Context())),
            new PassoMonitoramentoService(new PassoMonitoramentoRepository(Context())),
            NullLogger<MonitoringParametersVerifier>.Instance);
        var parameter = new ParametroMonitoramento(TipoCondicao.ServicoParado, "cron", GatilhoAcao.Reiniciar, TipoAcao.UnicaVez, null, true)
        {
            Passos = [Step("systemctl restart cron"), Step("echo falhou")],
        };

        await verifier.VerifyMonitoringParametersAsync([parameter]);

        var stored = Assert.Single(await new ParametroMonitoramentoRepository(Context()).GetAllAsync());
        Assert.False(stored.Finalizado);
        Assert.Equal(["echo falhou", "systemctl restart cron"], stored.Passos.Select(x => x.Script).Order());
        Assert.All(stored.Passos, x => Assert.Equal(0, x.TotalVerificacao));

        await verifier.VerifyMonitoringParametersAsync([]);

        Assert.Equal(0, await Context().Set<ParametroMonitoramento>().CountAsync());
        Assert.Equal(0, await Context().Set<PassoMonitoramento>().CountAsync());
    }

    private static PassoMonitoramento Step(string script)
    => new(1, TipoPeriodo.dias, 1, TipoAcao.UnicaVez, GatilhoAcao.Reiniciar, script, 5, DateTime.Now.AddDays(-3), true);
}
