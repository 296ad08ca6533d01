using System.Collections.Concurrent;
using System.Diagnostics;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging.Abstractions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Jobs;
using Talsaria.Helpdesk.Agente.Infrastructure.Configuration;
using Talsaria.Helpdesk.Agente.Infrastructure.Jobs;
using Talsaria.Helpdesk.Agente.Infrastructure.Timers;

namespace Talsaria.Helpdesk.Agente.Tests.Jobs;

/// <summary>
/// The timer behind every job and the manager that starts the jobs from their TimerConfig entries.
/// </summary>
public class TimerAndManagerTests
{
    private class CountingJob(IAsyncTimer timer) : Job(timer, false)
    {
        public int Runs;

        protected override Task Execute(CancellationToken cancellatonToken)
        {
            Interlocked.Increment(ref Runs);
            return Task.CompletedTask;
        }
    }

    private class UnconfiguredJob(IAsyncTimer timer) : CountingJob(timer);

    private static async Task WaitUntil(Func<bool> condition)
    {
        var watch = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
            await Task.Delay(5);
        }
    }

    [Fact]
    public async Task TheTimerFiresAfterTheDueTimeThenEveryPeriodOneRunAtATimeUntilStopped()
    {
        var timer = new AsyncTimer();
        var starts = new ConcurrentQueue<long>();
        var running = 0;
        var overlapped = false;
        var watch = Stopwatch.StartNew();
        // The handler outlasts the period, as a slow job would.
        timer.TimerElapsed += async (_, e) =>
        {
            starts.Enqueue(watch.ElapsedMilliseconds);
            overlapped |= Interlocked.Increment(ref running) > 1;
            await Task.Delay(40);
            Interlocked.Decrement(ref running);
        };

        var started = timer.StartAsync(TimeSpan.FromMilliseconds(100), TimeSpan.FromMilliseconds(10));
        Assert.True(timer.IsActive);
        await WaitUntil(() => starts.Count >= 3);
        // Starting again ends the run still going, so the stop below ends the only timer left.
        var restarted = timer.StartAsync(TimeSpan.FromMilliseconds(100), TimeSpan.FromMilliseconds(10));
        await started.WaitAsync(TimeSpan.FromSeconds(10));
        await timer.StopAsync();

        // The stop waited for the run in progress; none starts afterwards.
        Assert.Equal(0, running);
        var count = starts.Count;
        await Task.Delay(60);
        Assert.Equal(count, starts.Count);
        Assert.False(overlapped);
        // Timers may fire a tick early.
        Assert.InRange(starts.First(), 90, 5000);
        Assert.True(restarted.IsCompletedSuccessfully);
        Assert.False(timer.IsActive);
    }

    [Fact]
    public async Task CancellingTheCallersTokenEndsTheTimerAndReachesTheRun()
    {
        var timer = new AsyncTimer();
        using var source = new CancellationTokenSource();
        var tokens = new ConcurrentQueue<CancellationToken>();
        timer.TimerElapsed += (_, e) => tokens.Enqueue(e.CancellationToken);

        var started = timer.StartAsync(TimeSpan.Zero, TimeSpan.FromMilliseconds(10), source.Token);
        await WaitUntil(() => !tokens.IsEmpty);
        source.Cancel();
        await started;

        Assert.False(timer.IsActive);
        Assert.True(tokens.First().IsCancellationRequested);
    }

    [Fact]
    public async Task JobsStartAfterTheEventWithTheirOwnEntryAndStopTogether()
    {
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["TimerConfig:0:Name"] = nameof(CountingJob),
            ["TimerConfig:0:Due"] = "0",
            ["TimerConfig:0:Period"] = "10",
        }).Build();
        var manager = new ConfigurationFileJobManager(new AppSettingsConfiguration(configuration), NullLogger<ConfigurationFileJobManager>.Instance);
        var configured = new CountingJob(new AsyncTimer());
        var unconfigured = new UnconfiguredJob(new AsyncTimer());
        manager.AddJob(configured);
        manager.AddJob(unconfigured);
        var token = new TaskCompletionSource();

        var waiting = manager.StartJobsAfterEventAsync(token.Task, CancellationToken.None);
        await Task.Delay(50);
        Assert.Equal(0, configured.Runs);

        token.SetResult();
        await waiting;
        await WaitUntil(() => configured.Runs >= 3);
        await manager.StopAllJobsAsync();

        var runs = configured.Runs;
        await Task.Delay(50);
        Assert.Equal(runs, configured.Runs);
        // No entry carries its name, so it never ran.
        Assert.Equal(0, unconfigured.Runs);
    }
}
