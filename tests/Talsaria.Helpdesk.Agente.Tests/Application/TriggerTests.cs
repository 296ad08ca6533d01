using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Trigger;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Tests.Application;

[Collection(AgentEnvironment.Collection)]
public class TriggerTests
{
    private class FailingTrigger(IAlertAPI alertAPI) : BaseTriggerProcessor(alertAPI, NullLogger<BaseTriggerProcessor>.Instance)
    {
        protected override Task PerformTrigger(string serviceName, GatilhoMonitoramento trigger, TipoExtensaoScript? extension, string script)
            => throw new InvalidOperationException("cron did not start");
    }

    [Fact]
    public async Task EachActionRunsOnlyItsLatestProcessor()
    {
        var manager = new TriggerProcessorManager(NullLogger<TriggerProcessorManager>.Instance);
        var first = Substitute.For<ITriggerProcessor>();
        var second = Substitute.For<ITriggerProcessor>();
        second.ProcessTriggerAsync("cron", null, null, null).Returns(true);

        manager.SetHandler(GatilhoAcao.Reiniciar, first);
        manager.SetHandler(GatilhoAcao.Reiniciar, second);

        Assert.True(await manager.ProcessAsync(GatilhoAcao.Reiniciar, "cron", null, null, null));
        Assert.False(await manager.ProcessAsync(GatilhoAcao.EnviarEmail, "cron", null, null, null));
        await first.DidNotReceiveWithAnyArgs().ProcessTriggerAsync(default, default, default, default);
    }

    [Fact]
    public async Task AFailingActionIsReportedAsACriticalAlert()
    {
        var alertAPI = Substitute.For<IAlertAPI>();

        Assert.False(await new FailingTrigger(alertAPI).ProcessTriggerAsync("cron", null, null, null));

        await alertAPI.Received(1).SendAlertAsync(Arg.Is<AlertaDTO>(x =>
            x.descricao == "cron did not start"
            && x.gravidade_id == GravidadeAlerta.Critical
            && x.alerta_tipo_id == TipoAlerta.ErroGatilhoAutomacao));
    }
}
