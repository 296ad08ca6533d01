using System.Collections.Concurrent;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.SilentInstall;
using Talsaria.Helpdesk.Agente.Data.Context;

namespace Talsaria.Helpdesk.Agente.Tests.WebSocket;

/// <summary>
/// The agent's WebSocket loop (Program.RunWebSocketLoopAsync) over the services Program.AddServices
/// registers, with a migrated SQLite file and the device's token stored, against the stand-in
/// server, reading this machine. Only the internal address is made 127.0.0.1/29, so a scan pings six loopback
/// addresses.
/// </summary>
public class AgentWebSocketFixture : IAsyncLifetime
{
    private readonly CancellationTokenSource _stop = new();
    private Task _loop;

    public AgentEnvironment Environment { get; private set; }
    public ServiceProvider Services { get; private set; }
    public LogCollector Logs { get; } = new();

    public async Task InitializeAsync()
    {
        Environment = await AgentEnvironment.StartAsync();
        Services = Environment.BuildServices(AgentEnvironment.LoopbackNetwork, Logs);

        // What RunAsync does before the loop.
        await Services.GetRequiredService<TalsariaDbContext>().Database.MigrateAsync();
        await Services.GetRequiredService<IConfiguracaoService>().UpdateTokenAsync(AgentEnvironment.DeviceToken);
        DBLoggerExtensions.ScopeFactory = Services.GetRequiredService<IServiceScopeFactory>();
        Services.GetRequiredService<ISilentInstallManager>().StartProcessEvents();
        _loop = ServiceCore.Program.RunWebSocketLoopAsync(Services, _stop.Token);

        await WaitUntilAsync(async () => (await SocketsAsync()).Count > 0);
    }

    public async Task DisposeAsync()
    {
        _stop.Cancel();
        await _loop;
        Services.GetRequiredService<ISilentInstallManager>().StopProcessEvents();
        DBLoggerExtensions.ScopeFactory = null;
        await Services.DisposeAsync();
        await Environment.DisposeAsync();
    }

    private HttpClient ServerClient() => new() { BaseAddress = new Uri(Environment.Address) };

    /// <summary>
    /// Sends the event to the agent's socket; while the agent is reconnecting no socket gets it, so
    /// it is sent again until one does.
    /// </summary>
    public async Task PostEventAsync(string json)
    {
        using var client = ServerClient();
        await WaitUntilAsync(async () =>
        {
            var response = await client.PostAsync($"test/events?token={AgentEnvironment.DeviceToken}", new StringContent(json, Encoding.UTF8, "application/json"));
            return (await response.Content.ReadFromJsonAsync<JsonObject>())!["sent"]!.GetValue<int>() > 0;
        });
    }

    public async Task<List<JsonObject>> SocketsAsync()
    {
        using var client = ServerClient();
        var sockets = JsonNode.Parse(await client.GetStringAsync("test/sockets"))!.AsArray();
        return sockets.Select(x => x!.AsObject()).ToList();
    }

    public static async Task WaitUntilAsync(Func<Task<bool>> condition, int seconds = 30)
    {
        var limit = DateTime.UtcNow.AddSeconds(seconds);
        while (!await condition())
        {
            Assert.True(DateTime.UtcNow < limit, "The condition was not met in time.");
            await Task.Delay(100);
        }
    }
}

/// <summary>
/// Keeps what the agent logs, by category, to check effects that only show in the log.
/// </summary>
public class LogCollector : ILoggerProvider
{
    public ConcurrentQueue<(string Category, LogLevel Level, string Message)> Entries { get; } = new();

    public ILogger CreateLogger(string categoryName) => new Logger(this, categoryName);

    public void Dispose()
    {
    }

    private class Logger(LogCollector collector, string category) : ILogger
    {
        public IDisposable BeginScope<TState>(TState state) where TState : notnull => null;

        public bool IsEnabled(LogLevel logLevel) => true;

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter) =>
            collector.Entries.Enqueue((category, logLevel, formatter(state, exception)));
    }
}
