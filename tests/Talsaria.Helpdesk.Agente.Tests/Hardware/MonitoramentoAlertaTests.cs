using System.Text.Json.Nodes;
using AutoMapper;
using HelpdeskServer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Jobs;
using Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta;
using Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Profiles;
using Talsaria.Helpdesk.Agente.Application.Services;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Data.Repositories;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Hardware;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Infrastructure.API;
using Talsaria.Helpdesk.Agente.Infrastructure.Memory;
using Talsaria.Helpdesk.Agente.Tests.Data;

namespace Talsaria.Helpdesk.Agente.Tests.Hardware;

/// <summary>
/// The alert monitors over their alert states kept in a migrated SQLite file, and the alert job
/// against the stand-in helpdesk server's alert settings.
/// </summary>
public class MonitoramentoAlertaTests : IAsyncLifetime
{
    private readonly string _path = Path.Combine(Path.GetTempPath(), $"talsaria-alertas-{Guid.NewGuid():N}.db");
    private readonly List<TalsariaDbContext> _contexts = new();
    private readonly IDeviceInfo _deviceInfo = Substitute.For<IDeviceInfo>();
    private WebApplication _server;
    private string _address;

    public async Task InitializeAsync()
    {
        Context().Database.Migrate();
        _deviceInfo.GetSoftwaresHighMemoryAsync(Arg.Any<int>()).Returns(new[] { new ProgramaConsumo { NomePrograma = "dotnet", ConsumoMemoria = 300, ConsumoMemoriaPorcentagem = 12.5 } });
        _deviceInfo.GetStorageInfoAsync().Returns(new SystemStorage(100, 10, 90));

        _server = HelpdeskServerApp.Create(new[] { "--port", "0" });
        await _server.StartAsync();
        _address = _server.Urls.First().TrimEnd('/') + "/";
    }

    public async Task DisposeAsync()
    {
        await _server.StopAsync();
        await _server.DisposeAsync();
        _contexts.ForEach(x => x.Dispose());
        SqliteConnection.ClearAllPools();
        File.Delete(_path);
    }

    private TalsariaDbContext Context()
    {
        var context = MigrationTests.CreateContext(new SqliteConnectionStringBuilder { DataSource = _path, Pooling = false }.ToString());
        _contexts.Add(context);
        return context;
    }

    private MonitoramentoAlertaMemoriaRAM RamAlert()
        => new(new AlertaSituacaoService(new AlertaSituacaoRepository(Context())), _deviceInfo, NullLogger<MonitoramentoAlertaMemoriaRAM>.Instance);

    private static ConfiguracaoMultiplosAlertasDTO RamLimit(int limit, bool enabled = true)
        => new() { configuracao_memoria_ram = new ConfiguracaoAlertaCondicaoUnicaDTO { tipo_alerta_id = 4, status_id = enabled, condicao_alerta = limit } };

    private async Task<IEnumerable<Alerta>> ReadAsync(double ram, ConfiguracaoMultiplosAlertasDTO configuracao)
    {
        _deviceInfo.GetRAMUsagePercentAsync().Returns(ram);
        // A new monitor each time, as each job run resolves a new manager: the state lives in the
        // database only.
        return await RamAlert().VerifyAsync(configuracao);
    }

    [Fact]
    public async Task OnlyAReadingAboveTheLimitRaisesTheAlertAndOnlyOnce()
    {
        Assert.Empty(await ReadAsync(95, RamLimit(90, enabled: false)));
        Assert.Empty(await ReadAsync(90, RamLimit(90)));

        var alerta = Assert.Single(await ReadAsync(90.5, RamLimit(90)));
        Assert.Equal((TipoAlerta.UsoDeMemoriaRam, GravidadeAlerta.Critical), (alerta.alerta_tipo_id, alerta.gravidade_id));
        Assert.Contains("dotnet - 300 MB (12,50%)", alerta.descricao);

        Assert.Empty(await ReadAsync(99, RamLimit(90)));
    }

    [Fact]
    public async Task OnlyAnOpenAlertIsResolvedAndOnlyOnce()
    {
        Assert.Empty(await ReadAsync(20, RamLimit(90)));
        Assert.Single(await ReadAsync(95, RamLimit(90)));

        // The limit went up past the reading, so the open alert is resolved.
        var resolvido = Assert.Single(await ReadAsync(95, RamLimit(96)));
        Assert.Equal((TipoAlerta.UsoDeMemoriaRam, GravidadeAlerta.Success), (resolvido.alerta_tipo_id, resolvido.gravidade_id));

        Assert.Empty(await ReadAsync(20, RamLimit(90)));
    }

    private class TestableAlertJob(IAsyncTimer timer, AlertAPI alertAPI, IMonitoramentoAlertaManager manager, IMapper mapper)
        : MonitoramentoAlertaJob(timer, alertAPI, manager, null, mapper, NullLogger<MonitoramentoAlertaJob>.Instance)
    {
        public Task RunAsync() => Execute(CancellationToken.None);
    }

    private async Task<JsonArray> ReceivedAsync(string route, string method)
    {
        using var httpClient = new HttpClient { BaseAddress = new Uri(_address) };
        return JsonNode.Parse(await httpClient.GetStringAsync($"test/received?route={route}&method={method}"))!.AsArray();
    }

    [Fact]
    public async Task TheAlertJobSendsTheAlertPastTheServersLimitAndResolvesItWhenTheReadingIsBack()
    {
        var httpClient = new HttpClient { BaseAddress = new Uri(_address) };
        httpClient.DefaultRequestHeaders.Add("Token", "dispositivo-exemplo-0100");
        var mapper = new MapperConfiguration(cfg => cfg.AddMaps(typeof(AlertaProfile).Assembly)).CreateMapper();
        // The manager as HardwareInfoExtensions builds it, with the RAM monitor only and no drive.
        var disco = Substitute.For<IMonitoramentoAlertaDisco>();
        disco.VerifyAsync(Arg.Any<ConfiguracaoAlertaDiscoDTO>()).Returns(Enumerable.Empty<Alerta>());
        var manager = new MonitoramentoAlertaManager(disco, new NoGCManager());
        manager.Add(RamAlert());
        var job = new TestableAlertJob(Substitute.For<IAsyncTimer>(), new AlertAPI(httpClient), manager, mapper);

        // The seed's RAM limit is 90%.
        _deviceInfo.GetRAMUsagePercentAsync().Returns(93.2);
        await job.RunAsync();
        _deviceInfo.GetRAMUsagePercentAsync().Returns(41);
        await job.RunAsync();

        var sent = Assert.Single(await ReceivedAsync("api/alerta/windows/multiplos", "POST"))!["body"]!["alertas"]!.AsArray();
        Assert.Equal(4, Assert.Single(sent)!["alerta_tipo_id"]!.GetValue<int>());
        var resolved = Assert.Single(await ReceivedAsync("api/alerta/resolver-multiplos/windows", "PUT"))!["body"]!.AsArray();
        Assert.Equal((4, (int)GravidadeAlerta.Success), (resolved[0]!["alerta_tipo_id"]!.GetValue<int>(), resolved[0]!["gravidade_id"]!.GetValue<int>()));
    }
}
