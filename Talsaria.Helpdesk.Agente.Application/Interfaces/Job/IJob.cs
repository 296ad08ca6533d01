/*
 * A periodic job that is started with a due time, a period and a cancellation token, and is
 * stopped asynchronously.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Job
{
    public interface IJob
    {
        Task StartAsync(TimeSpan due, TimeSpan period, CancellationToken token);
        Task StopAsync();
    }
}
