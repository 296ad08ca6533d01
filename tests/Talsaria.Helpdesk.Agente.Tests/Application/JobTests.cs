using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Jobs;

namespace Talsaria.Helpdesk.Agente.Tests.Application;

public class JobTests
{
    private class CountingJob(IAsyncTimer timer) : Job(timer, false)
    {
        public List<CancellationToken> Runs { get; } = new();

        protected override Task Execute(CancellationToken cancellatonToken)
        {
            Runs.Add(cancellatonToken);
            return Task.CompletedTask;
        }
    }

    [Fact]
    public async Task StartAndStopDriveTheTimerAndEachTickRunsTheJob()
    {
        var timer = Substitute.For<IAsyncTimer>();
        var job = new CountingJob(timer);
        using var source = new CancellationTokenSource();

        await job.StartAsync(TimeSpan.FromSeconds(5), TimeSpan.FromMinutes(1), source.Token);
        await timer.Received(1).StartAsync(TimeSpan.FromSeconds(5), TimeSpan.FromMinutes(1), source.Token);
        Assert.Empty(job.Runs);

        timer.TimerElapsed += Raise.Event<EventHandler<TimerElapsedEventArgs>>(timer, new TimerElapsedEventArgs(source.Token));
        timer.TimerElapsed += Raise.Event<EventHandler<TimerElapsedEventArgs>>(timer, new TimerElapsedEventArgs(source.Token));
        Assert.Equal(new[] { source.Token, source.Token }, job.Runs);

        await job.StopAsync();
        await timer.Received(1).StopAsync();
    }
}
