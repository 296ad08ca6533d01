using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.SilentInstall;
using Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Tests.WebSocket;

/// <summary>
/// Each event is posted to the stand-in server, which relays it on the agent's socket; the agent's
/// loop hands it to the processor, and the effect is read on the server or on this machine.
/// </summary>
public class WebSocketEventTests(AgentWebSocketFixture fixture) : IClassFixture<AgentWebSocketFixture>
{
    [Fact]
    public async Task TimeSetsTheIdleLimitAndAnIdleConnectionIsMadeAgain()
    {
        var before = (await fixture.SocketsAsync()).Single()["connected_at"]!.ToString();

        await fixture.PostEventAsync("""{"tipo_evento_id":9,"tempo":1500}""");
        await AgentWebSocketFixture.WaitUntilAsync(() => Task.FromResult(fixture.Timer.ReceivedCalls()
            .Any(x => x.GetMethodInfo().Name == nameof(IAsyncTimer.StartAsync) && Equals(x.GetArguments()[0], TimeSpan.FromMilliseconds(1500)))));
        fixture.Timer.TimerElapsed += Raise.Event<EventHandler<TimerElapsedEventArgs>>(fixture.Timer, new TimerElapsedEventArgs(CancellationToken.None));

        await AgentWebSocketFixture.WaitUntilAsync(async () =>
            (await fixture.SocketsAsync()).Any(x => x["connected_at"]!.ToString() != before));
    }

    [Fact]
    public async Task SendLogsAsksTheFacadeToSendThem()
    {
        await fixture.PostEventAsync("""{"tipo_evento_id":13}""");

        await AgentWebSocketFixture.WaitUntilAsync(() => Task.FromResult(fixture.SendLogsFacade.ReceivedCalls().Any()));
    }

    [Fact]
    public async Task NetworkScanPingsTheLoopbackNetworkAndReportsDevicesProgressAndEnd()
    {
        await fixture.PostEventAsync("""
            {"tipo_evento_id":17,"parametros_escaneamento_rede":{"escaneamento_id":1,"icmp_timeout":500,"progresso_notificacao":50,"quantidade_dispositivos_por_requisicao":20}}
            """);

        await AgentWebSocketFixture.WaitUntilAsync(async () => (await fixture.ReceivedAsync("api/scanner/finalizar", "POST")).Count > 0, 60);
        var devices = (await fixture.ReceivedAsync("api/dispositivos/escaneados", "POST"))
            .SelectMany(x => x["body"]!["devicesList"]!.AsArray()).ToList();
        Assert.Equal(["127.0.0.1", "127.0.0.2", "127.0.0.3", "127.0.0.4", "127.0.0.5", "127.0.0.6"], devices.Select(x => x!["ip"]!.ToString()).Order());
        Assert.All(devices, x => Assert.Equal(("255.255.255.248", 1), (x!["mascara"]!.ToString(), x["escaneamento_id"]!.GetValue<int>())));
        var progress = (await fixture.ReceivedAsync("api/scanner/progresso", "PUT")).Select(x => x["body"]!["progress"]!.GetValue<int>());
        Assert.Contains(100, progress);
        Assert.Equal(1, (await fixture.ReceivedAsync("api/scanner/finalizar", "POST")).Single()["body"]!["scanId"]!.GetValue<int>());
    }

    [Fact]
    public async Task RestartRunsSystemctlOrTakesTheErrorPathWithoutIt()
    {
        var systemctl = (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(':').Any(x => File.Exists(Path.Combine(x, "systemctl")));

        await fixture.PostEventAsync("""{"tipo_evento_id":11}""");

        var category = typeof(BaseRestartServiceWebSocketHandler).FullName;
        await AgentWebSocketFixture.WaitUntilAsync(() => Task.FromResult(fixture.Logs.Entries
            .Any(x => x.Category == category && x.Message == Resources.MSG_RESTARTING_APPLICATION_TO_APPLY_UPDATE)));
        await Task.Delay(500);
        Assert.Equal(!systemctl, fixture.Logs.Entries.Any(x => x.Category == category && x.Level == LogLevel.Error));
    }

    [Fact]
    public async Task RemoteConnectionIsStoredStartedAndAcceptedOnTheServer()
    {
        await fixture.PostEventAsync("""
            {"tipo_evento_id":1,"id":500,"dispositivo_id":100,"usuario":"tecnico","token_sessao":"sessao-500","solicita_permissao":true,
             "endereco_repeater":"127.0.0.1","porta_repeater":"5500","url_tela_solicitacao":"http://127.0.0.1/consentimento"}
            """);

        await AgentWebSocketFixture.WaitUntilAsync(async () => (await fixture.ReceivedAsync("apivnc/sessaoremota/responde-solicitacao", "POST"))
            .Any(x => x["body"]!["session_id"]!.GetValue<int>() == 500 && x["body"]!["accepted"]!.GetValue<bool>()));
        await AgentWebSocketFixture.WaitUntilAsync(async () =>
        {
            await using var context = fixture.Services.GetRequiredService<TalsariaDbContext>();
            var session = await context.Set<AcessoRemoto>().SingleOrDefaultAsync(x => x.IdSessao == 500);
            return session?.Status == StatusSessaoRemota.EmAndamento && session.Token == "sessao-500";
        });
    }

    [Fact]
    public async Task SilentInstallIsAnsweredAsNotAvailableOnThisSystem()
    {
        await fixture.PostEventAsync("""{"tipo_evento_id":21,"operacao_winget_id":1,"id_winget_ms":"Editor.Exemplo"}""");

        await AgentWebSocketFixture.WaitUntilAsync(async () => (await fixture.ReceivedAsync("api/DispositivoProgramas/instalacao-silenciosa-resultado", "POST"))
            .Any(x => x["body"]!["id"]!.ToString() == "Editor.Exemplo"
                      && x["body"]!["exitCode"]!.GetValue<int>() == NotImplementedSilentInstallEventProcessorHandler.NOT_IMPLEMENTED_EXIT_CODE
                      && x["body"]!["output"]!.ToString() == Resources.MSG_SILENT_INSTALLATION_NOT_IMPLEMENTED));
    }
}
