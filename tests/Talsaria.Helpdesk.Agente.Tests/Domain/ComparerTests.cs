using Talsaria.Helpdesk.Agente.Domain.Comparers;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Tests.Domain;

public class ComparerTests
{
    [Fact]
    public void NullsAreEqualOnlyToEachOther()
    {
        var comparer = new ConexaoRedeEqualityComparer();
        Assert.True(comparer.Equals(null, null));
        Assert.False(comparer.Equals(new ConexaoRede("s", "n", "t", "up"), null));
        Assert.False(new WindowsServiceModelComparer().Equals(null, Service("cron", "a")));
        Assert.False(new SoftwarePackageEqualityComparer().Equals(new ProgramaModel("vim", null), null));
    }

    [Fact]
    public void OnlyTheDecidingFieldsCount()
    {
        var services = new WindowsServiceModelComparer();
        Assert.True(services.Equals(Service("cron", "a"), Service("cron", "b")));
        Assert.Equal(services.GetHashCode(Service("cron", "a")), services.GetHashCode(Service("cron", "b")));
        Assert.False(services.Equals(Service("cron", "a"), Service("Cron", "a")));

        var redes = new ConexaoRedeEqualityComparer();
        Assert.True(redes.Equals(new ConexaoRede("s", "n", "t", "up", dns1: "1.1.1.1"), new ConexaoRede("s", "n", "t", "up", dns1: "1.1.1.1")));
        Assert.False(redes.Equals(new ConexaoRede("s", "n", "t", "up", dns1: "1.1.1.1"), new ConexaoRede("s", "n", "t", "up", dns1: "8.8.8.8")));

        var dias = new DiasSemanaTarefaAgendadaEqualityComparer();
        Assert.True(dias.Equals(new DiaSemanaTarefaAgendada { Id = 1, TarefaAgendadaId = 2, DiaDaSemana = DayOfWeek.Monday },
                                new DiaSemanaTarefaAgendada { Id = 9, TarefaAgendadaId = 2, DiaDaSemana = DayOfWeek.Monday }));
        Assert.False(new DiaTarefaAgendadaEqualityComparer().Equals(new DiaTarefaAgendada { TarefaAgendadaId = 2, Dia = 1 }, new DiaTarefaAgendada { TarefaAgendadaId = 2, Dia = 3 }));

        var memorias = new DispositivoMemoriaEqualityComparer();
        Assert.False(memorias.Equals(Memoria("A1"), Memoria("a1")));
        Assert.Equal(memorias.GetHashCode(Memoria("A1")), memorias.GetHashCode(Memoria("A1")));

        var programas = new SoftwarePackageEqualityComparer();
        var instalado = new DateTime(2024, 1, 2);
        Assert.True(programas.Equals(new ProgramaModel("vim", instalado, "9.0", empresa: "x", localInstalacao: "/a"), new ProgramaModel("vim", instalado, "9.0", empresa: "x", localInstalacao: "/b")));
        Assert.False(programas.Equals(new ProgramaModel("vim", instalado, "9.0"), new ProgramaModel("vim", instalado, "9.1")));

        var placas = new PlacaDeVideoEqualityComparer();
        Assert.True(placas.Equals(Placa("NVIDIA"), Placa("NVIDIA")));
        Assert.False(placas.Equals(Placa("NVIDIA"), Placa("nvidia")));
    }

    [Fact]
    public void MonitoringParametersCompareTheirStepsAsASet()
    {
        var comparer = new ParametroMonitoramentoEqualityComparer();
        var a = Parametro(Passo(1), Passo(2));
        var b = Parametro(Passo(2), Passo(1));
        Assert.True(comparer.Equals(a, b));
        Assert.False(comparer.Equals(a, Parametro(Passo(1), Passo(3))));
        Assert.False(comparer.Equals(a, Parametro(Passo(1))));
    }

    private static WindowsServiceModel Service(string nome, string descricao)
        => new(nome, descricao, nome, "/usr/sbin/" + nome, StatusServiceWindows.Iniciado, TipoInicializacao.Automatico, null);

    private static DispositivoMemoria Memoria(string serial)
        => new(SMBIOSMemoryType.DDR4, 8, 3200, "Kingston", "1", "DIMM0", serial);

    private static PlacaDeVideo Placa(string nome)
        => new(nome, "GPU", 1024, "dac", VideoArchitecture.Other, 60, 60, 60, 32, "PCI\\1");

    private static PassoMonitoramento Passo(int execucoes)
        => new(execucoes, TipoPeriodo.dias, 1, TipoAcao.UnicaVez, GatilhoAcao.Reiniciar, "echo", 1, new DateTime(2024, 1, 1), false);

    private static ParametroMonitoramento Parametro(params PassoMonitoramento[] passos)
    {
        var parametro = new ParametroMonitoramento(TipoCondicao.ServicoParado, "cron", GatilhoAcao.Reiniciar, TipoAcao.UnicaVez, "echo", false);
        parametro.Passos = passos.ToList();
        return parametro;
    }
}
