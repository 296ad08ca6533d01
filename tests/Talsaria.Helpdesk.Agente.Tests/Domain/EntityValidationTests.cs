using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Tests.Domain;

public class EntityValidationTests
{
    [Fact]
    public void RequiredTextIsRefusedWithItsMessage()
    {
        var ex = Assert.Throws<DomainExceptionValidation>(() => new Sistema("Debian", "", TipoSistema.Desktop));
        Assert.Equal(Resources.MSG_VERSION_CANNOT_BE_NULL_OR_EMPTY, ex.Message);
        Assert.False(string.IsNullOrEmpty(ex.Message));

        Assert.Throws<DomainExceptionValidation>(() => new ConexaoRede("sid", null, "eth", "up"));
        Assert.Throws<DomainExceptionValidation>(() => new TarefaAgendada(1, "d", "n", TipoDiretiva.Continuo, "", TipoExtensaoScript.bat, true));
        Assert.Throws<DomainExceptionValidation>(() => new Log(""));

        var sistema = new Sistema("Debian", "12", TipoSistema.Desktop);
        Assert.Throws<DomainExceptionValidation>(() => sistema.SetNome(null));
        Assert.Equal("Debian", sistema.Nome);
    }

    [Fact]
    public void CountsBelowTheirFloorAreRefused()
    {
        Assert.Throws<DomainExceptionValidation>(() => Passo(quantidadeExecucao: -1));
        Assert.Throws<DomainExceptionValidation>(() => Passo(quantidadePeriodo: -1));
        Assert.Throws<DomainExceptionValidation>(() => Passo(totalVerificacao: -1));
        Assert.Equal(0, Passo(quantidadeExecucao: 0).QuantidadeExecucao);

        var info = new InformacoesDispositivo("host", "Linux", "8", "1.0", "0", "0", "aa:bb", 1, "x64", false);
        var ex = Assert.Throws<DomainExceptionValidation>(() => info.SetTotalProcessadores(0));
        Assert.Equal(Resources.MSG_QUANTITY_PROCESSOR_CANNOT_BE_LESS_THAN_ONE, ex.Message);
        Assert.Equal(1, info.TotalProcessadores);
    }

    private static PassoMonitoramento Passo(int quantidadeExecucao = 1, int quantidadePeriodo = 1, int totalVerificacao = 1)
        => new(quantidadeExecucao, TipoPeriodo.dias, quantidadePeriodo, TipoAcao.UnicaVez, GatilhoAcao.Reiniciar, "echo", totalVerificacao, DateTime.Now, false);
}
