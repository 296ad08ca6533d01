/*
 * Collects IJob instances through AddJob and starts or stops them as a group;
 * StartJobsAfterEventAsync also takes a Task along with the token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Job
{
    public interface IJobManager
    {
        void AddJob(IJob job);
        Task StartJobsAsync(CancellationToken token);
        Task StartJobsAfterEventAsync(Task task, CancellationToken token);
        Task StopAllJobsAsync();
    }
}
