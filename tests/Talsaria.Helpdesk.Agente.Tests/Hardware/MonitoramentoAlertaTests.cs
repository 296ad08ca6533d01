using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta;
using Talsaria.Helpdesk.Agente.Application.Services;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Data.Repositories;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Hardware;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Tests.Data;

namespace Talsaria.Helpdesk.Agente.Tests.Hardware;

/// <summary>
/// The alert monitors over their alert states kept in a migrated SQLite file; the alert job itself
/// runs in AgentJobsTests.
/// </summary>
public class MonitoramentoAlertaTests : IDisposable
{
    private readonly string _path = Path.Combine(Path.GetTempPath(), $"talsaria-alertas-{Guid.NewGuid():N}.db");
    private readonly List<TalsariaDbContext> _contexts = new();
    private readonly IDeviceInfo _deviceInfo = Substitute.For<IDeviceInfo>();

    public MonitoramentoAlertaTests()
    {
        Context().Database.Migrate();
        _deviceInfo.GetSoftwaresHighMemoryAsync(Arg.Any<int>()).Returns(new[] { new ProgramaConsumo { NomePrograma = "dotnet", ConsumoMemoria = 300, ConsumoMemoriaPorcentagem = 12.5 } });
        _deviceInfo.GetStorageInfoAsync().Returns(new SystemStorage(100, 10, 90));
    }

    public void Dispose()
    {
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
}
