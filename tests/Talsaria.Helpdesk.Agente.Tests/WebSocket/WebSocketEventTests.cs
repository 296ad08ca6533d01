using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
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
[Collection(AgentEnvironment.Collection)]
public class WebSocketEventTests(AgentWebSocketFixture fixture) : IClassFixture<AgentWebSocketFixture>
{
    [Fact]
    public async Task TimeSetsTheIdleLimitAndAnIdleConnectionIsMadeAgain()
    {
        var before = (await fixture.SocketsAsync()).Single()["connected_at"]!.ToString();

        await fixture.PostEventAsync("""{"tipo_evento_id":9,"tempo":1500}""");

        // Idle past the limit, the agent drops the connection and makes it again after its delay.
        await AgentWebSocketFixture.WaitUntilAsync(async () =>
            (await fixture.SocketsAsync()).Any(x => x["connected_at"]!.ToString() != before));
        await fixture.PostEventAsync("""{"tipo_evento_id":9,"tempo":300000}""");
    }

    [Fact]
    public async Task SendLogsSendsTheSavedErrorsAndRemovesThem()
    {
        await fixture.Services.GetRequiredService<ILogService>().AddAsync(new Log("Falha ao ler /proc/meminfo"));

        await fixture.PostEventAsync("""{"tipo_evento_id":13}""");

        await AgentWebSocketFixture.WaitUntilAsync(async () => (await fixture.Environment.ReceivedAsync("api/dispositivos/v2/logs", "POST"))
            .Any(x => x["body"]!.AsArray().Any(y => (string)y == "Falha ao ler /proc/meminfo")));
        await AgentWebSocketFixture.WaitUntilAsync(async () =>
            !(await fixture.Services.GetRequiredService<ILogService>().GetAllAsync()).Any(x => x.Mensagem == "Falha ao ler /proc/meminfo"));
    }

    [Fact]
    public async Task NetworkScanPingsTheNetworkAndReportsDevicesProgressAndEnd()
    {
        await fixture.PostEventAsync("""
            {"tipo_evento_id":17,"parametros_escaneamento_rede":{"escaneamento_id":1,"icmp_timeout":500,"progresso_notificacao":50,"quantidade_dispositivos_por_requisicao":4}}
            """);

        await AgentWebSocketFixture.WaitUntilAsync(async () => (await fixture.Environment.ReceivedAsync("api/scanner/finalizar", "POST")).Count > 0, 60);
        // The loopback /29 around the agent's internal address.
        var ip = await fixture.Services.GetRequiredService<ISystemInfo>().GetInternalIPAsync();
        var batches = (await fixture.Environment.ReceivedAsync("api/dispositivos/escaneados", "POST")).Select(x => x["body"]!["devicesList"]!.AsArray()).ToList();
        var devices = batches.SelectMany(x => x).ToList();
        Assert.All(devices, x => Assert.Equal(("255.255.255.248", 1, true), ((string)x!["mascara"], (int)x["escaneamento_id"], AgentEnvironment.InSmallNetwork((string)x["ip"], ip))));
        // The six loopback hosts of the /29 all answer: each is sent once, in batches of 4 and the rest at the end.
        Assert.Equal(6, devices.Select(x => (string)x!["ip"]).Distinct().Count());
        Assert.Equal([2, 4], batches.Select(x => x.Count).Order());
        var progress = (await fixture.Environment.ReceivedAsync("api/scanner/progresso", "PUT")).Select(x => (int)x["body"]!["progress"]);
        Assert.Contains(100, progress);
        Assert.Equal(1, (int)(await fixture.Environment.ReceivedAsync("api/scanner/finalizar", "POST")).Single()["body"]!["scanId"]);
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

        await AgentWebSocketFixture.WaitUntilAsync(async () => (await fixture.Environment.ReceivedAsync("apivnc/sessaoremota/responde-solicitacao", "POST"))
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

        await AgentWebSocketFixture.WaitUntilAsync(async () => (await fixture.Environment.ReceivedAsync("api/DispositivoProgramas/instalacao-silenciosa-resultado", "POST"))
            .Any(x => x["body"]!["id"]!.ToString() == "Editor.Exemplo"
                      && x["body"]!["exitCode"]!.GetValue<int>() == NotImplementedSilentInstallEventProcessorHandler.NOT_IMPLEMENTED_EXIT_CODE
                      && x["body"]!["output"]!.ToString() == Resources.MSG_SILENT_INSTALLATION_NOT_IMPLEMENTED));
    }
}
