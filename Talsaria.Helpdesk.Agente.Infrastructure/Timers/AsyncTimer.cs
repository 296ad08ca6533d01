using System;
using System.Threading;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Timers;

/// <summary>
/// Raises TimerElapsed once after the due time and then every period, until StopAsync, Dispose or
/// the caller's token ends it. A run is never started while the previous one is still going: the
/// handlers are async void, so they are raised under a context that tells when they have finished.
/// A run that takes longer than the period is followed at once by the next one.
/// </summary>
public class AsyncTimer : IAsyncTimer, IDisposable
{
    private CancellationTokenSource _stopSource;
    private Task _running = Task.CompletedTask;

    public bool IsActive => !_running.IsCompleted;

    public event EventHandler<TimerElapsedEventArgs> TimerElapsed;

    public Task StartAsync(TimeSpan dueTime, TimeSpan period)
    => StartAsync(dueTime, period, CancellationToken.None);

    /// <summary>
    /// The returned task completes when the timer stops. A period of zero or less, or
    /// Timeout.InfiniteTimeSpan, raises the event only once. A run still going is ended, so one
    /// timer is left.
    /// </summary>
    public Task StartAsync(TimeSpan dueTime, TimeSpan period, CancellationToken token)
    {
        _stopSource?.Cancel();
        _stopSource = CancellationTokenSource.CreateLinkedTokenSource(token);
        _running = RunAsync(dueTime, period, _stopSource.Token);
        return _running;
    }

    /// <summary>
    /// Completes once the run in progress, if any, has finished.
    /// </summary>
    public async Task StopAsync()
    {
        _stopSource?.Cancel();
        await _running;
    }

    public void Dispose()
    {
        _stopSource?.Cancel();
        _stopSource?.Dispose();
        _stopSource = null;
    }

    private async Task RunAsync(TimeSpan dueTime, TimeSpan period, CancellationToken token)
    {
        try
        {
            await Task.Delay(dueTime, token);
            if (period <= TimeSpan.Zero)
            {
                await RaiseAsync(token);
                return;
            }

            using var timer = new PeriodicTimer(period);
            do
            {
                await RaiseAsync(token);
            }
            while (!token.IsCancellationRequested && await timer.WaitForNextTickAsync(token));
        }
        catch (OperationCanceledException)
        {
            // Stopped or cancelled while waiting: the timer simply ends.
        }
    }

    /// <summary>
    /// Runs the handlers on the thread pool under a HandlerContext and waits until every async void
    /// handler has finished.
    /// </summary>
    private async Task RaiseAsync(CancellationToken token)
    {
        var handlers = TimerElapsed;
        if (handlers is null)
        {
            return;
        }

        var context = new HandlerContext();
        context.Post(_ =>
        {
            context.OperationStarted();
            try
            {
                handlers(this, new TimerElapsedEventArgs(token));
            }
            finally
            {
                context.OperationCompleted();
            }
        }, null);
        await context.Finished;
    }

    /// <summary>
    /// Counts the async void methods started under it (each calls OperationStarted and, when it
    /// ends, OperationCompleted) and runs their continuations on the thread pool.
    /// </summary>
    private sealed class HandlerContext : SynchronizationContext
    {
        private readonly TaskCompletionSource _finished = new(TaskCreationOptions.RunContinuationsAsynchronously);
        private int _running;

        public Task Finished => _finished.Task;

        public override void OperationStarted() => Interlocked.Increment(ref _running);

        public override void OperationCompleted()
        {
            if (Interlocked.Decrement(ref _running) == 0)
            {
                _finished.TrySetResult();
            }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                var previous = Current;
                SetSynchronizationContext(this);
                try
                {
                    d(state);
                }
                finally
                {
                    SetSynchronizationContext(previous);
                }
            });
        }

        public override void Send(SendOrPostCallback d, object state) => d(state);

        public override SynchronizationContext CreateCopy() => this;
    }
}
