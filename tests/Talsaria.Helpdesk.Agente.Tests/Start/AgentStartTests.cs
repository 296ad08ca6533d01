using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.CommandLine;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.SoftwareOptions;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Tests.Start;

/// <summary>
/// The agent's start as its Program runs it (EntryPoint over SerilogServiceHostBuilder, AddServices,
/// RunAsync) against the stand-in server, reading this machine. Substitutes stand in only for the
/// process command line, which the test host owns, and for what would change this machine.
/// </summary>
[Collection(AgentEnvironment.Collection)]
public class AgentStartTests : IAsyncLifetime
{
    private const string ClientToken = "cliente-exemplo-0010";

    /// <summary>
    /// The icons the personalization saves in the agent's folder, the test's own here.
    /// </summary>
    private static readonly string[] Icons = { "icone_online.ico", "icone_offline.ico" };

    private AgentEnvironment _environment;

    public async Task InitializeAsync() => _environment = await AgentEnvironment.StartAsync();

    public async Task DisposeAsync()
    {
        DBLoggerExtensions.ScopeFactory = null;
        await _environment.DisposeAsync();
        foreach (var icon in Icons)
            File.Delete(Path.Combine(AppContext.BaseDirectory, icon));
    }

    [Fact]
    public async Task TheClientTokenRegistersTheDeviceAndASecondStartReusesItsToken()
    {
        using var server = new HttpClient { BaseAddress = new Uri(_environment.Address) };
        await using (var run = Start("-t", ClientToken))
        {
            await run.Running;

            var configuracao = await run.Get<IConfiguracaoService>().GetAsync();
            var devices = JsonNode.Parse(await server.GetStringAsync("test/devices"))!.AsArray();
            var device = devices.Single(x => (string)x!["token"] == configuracao.Token)!;
            Assert.Equal((Environment.MachineName, (string)device["identificador"]), ((string)device["hostname"], configuracao.Identificador));
            Assert.Equal("Cliente Exemplo", configuracao.NomeCliente);
            Assert.Equal("#1F4E79", (await run.Get<IPersonalizacaoService>().GetAsync()).HeaderCor);
            Assert.True(File.Exists(Path.Combine(AppContext.BaseDirectory, Icons[0])));
            Assert.Equal(4, await run.Get<TalsariaDbContext>().Set<ConfiguracaoMonitoramento>().CountAsync());
            // This machine's inventory, under the new device's token.
            var inventory = Assert.Single(await _environment.ReceivedAsync("api/Dispositivo", "PUT"));
            Assert.Equal((configuracao.Token, Environment.MachineName), ((string)inventory["token"], (string)inventory["body"]!["hostname"]));
            // Each adapter's gateway is its default gateway here.
            Assert.All(inventory["body"]!["redes"]!.AsArray(), x => Assert.Equal((string)x!["gateway"], (string)x["gateway_default"]));
            // The usage sent as "43.17%" is kept in whole percent.
            var stored = await run.Get<IInformacoesDispositivoService>().GetAsync();
            Assert.Equal(((string)inventory["body"]!["ram_usage"])!.Split('.', '%')[0], stored.UsoRam.ToString());

            Assert.Equal(0, await run.StopAsync());
        }

        await server.DeleteAsync("test/received");
        await using (var rerun = Start())
        {
            await rerun.Running;
            Assert.Equal(0, await rerun.StopAsync());
        }

        var received = await _environment.ReceivedAsync();
        Assert.DoesNotContain(received, x => ((string)x["route"]).StartsWith("api/Install", StringComparison.OrdinalIgnoreCase));
        var deviceInfo = Assert.Single(received, x => (string)x["route"] == "api/dispositivo/informacoes");
        Assert.Equal(200, (int)deviceInfo["status"]);
    }

    [Fact]
    public async Task WithoutATokenTheAgentPrintsTheInstallHintAndEndsWithAnError()
    {
        await using var run = Start();

        Assert.Equal((int)ExitEnum.ComErro, await run.Exit);
        Assert.Null((await run.Get<IConfiguracaoService>().GetAsync()).Token);
        Assert.Empty(await _environment.ReceivedAsync("api/Dispositivo", "PUT"));
    }

    private AgentRun Start(params string[] args)
    {
        var host = _environment.BuildHost(services =>
        {
            // The command line is the test host's; the agent gets the test's.
            var commandLine = Substitute.For<ICommandLineInterface>();
            commandLine.GetCommandLineArgs().Returns(args);
            services.AddSingleton(commandLine);
            // The Linux one writes udev rules under /etc and has udev replay this machine's devices.
            services.AddSingleton(Substitute.For<IInterfaceBlockerAdapter>());
        });

        return new AgentRun(host, ServiceCore.Program.RunAsync(host, args), _environment);
    }

    private sealed class AgentRun(IHost host, Task<int> exit, AgentEnvironment environment) : IAsyncDisposable
    {
        private readonly DateTimeOffset _started = DateTimeOffset.Now;

        public Task<int> Exit { get; } = exit;

        /// <summary>
        /// Completes once this run's socket is open on the server, which the start opens after its
        /// sync, or fails with what ended the run before.
        /// </summary>
        public Task Running => RunningAsync();

        private async Task RunningAsync()
        {
            using var client = new HttpClient { BaseAddress = new Uri(environment.Address) };
            // A shared, loaded machine may take minutes to start the agent.
            var limit = DateTime.UtcNow.AddSeconds(240);
            while (!JsonNode.Parse(await client.GetStringAsync("test/sockets"))!.AsArray().Any(x => DateTimeOffset.Parse((string)x!["connected_at"]) >= _started))
            {
                if (Exit.IsCompleted) throw new InvalidOperationException($"The agent ended with {await Exit} before its sync.");
                Assert.True(DateTime.UtcNow < limit, "The agent did not connect in time.");
                await Task.Delay(100);
            }
        }

        public T Get<T>() => host.Services.GetRequiredService<T>();

        public async Task<int> StopAsync()
        {
            host.Services.GetRequiredService<IHostApplicationLifetime>().StopApplication();
            return await Exit.WaitAsync(TimeSpan.FromSeconds(30));
        }

        public ValueTask DisposeAsync()
        {
            host.Dispose();
            return ValueTask.CompletedTask;
        }
    }
}
