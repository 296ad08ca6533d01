/*
 * Asynchronous periodic timer that raises TimerElapsed and is started with a due time and a
 * period, with or without a cancellation token. IsActive reports its state, and StopAsync and
 * Dispose end it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Timers
{
    public interface IAsyncTimer
    {
        bool IsActive { get; }
        event EventHandler<TimerElapsedEventArgs> TimerElapsed;
        Task StartAsync(TimeSpan dueTime, TimeSpan period);
        Task StartAsync(TimeSpan dueTime, TimeSpan period, CancellationToken token);
        void Dispose();
        Task StopAsync();
    }
}
