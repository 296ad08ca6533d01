/*
 * Keeps a shared list of jobs filled through AddJob, leaves starting them to subclasses, and can
 * defer that start until another task ends. Stopping asks every listed job to stop and waits for
 * all of them.
 */
using Microsoft.Extensions.Options;
using Talsaria.Helpdesk.Agente.Application.Config;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Job;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Jobs
{
    public abstract class JobManager : IJobManager
    {
        protected List<IJob> Jobs;

        public JobManager()
        {
            Jobs = new List<IJob>();
        }

        public void AddJob(IJob tarefa)
        {
            Jobs.Add(tarefa);
        }

        public abstract Task StartJobsAsync(CancellationToken token);

        public async Task StartJobsAfterEventAsync(Task task, CancellationToken cancellationToken)
        {
            // The continuation runs whether the awaited task succeeded, failed or was canceled.
            // Awaiting it returns once StartJobsAsync hands back its task, without awaiting that
            // task.
            await task.ContinueWith((x) =>
            {
                return StartJobsAsync(cancellationToken);
            }, cancellationToken);
        }

        public async Task StopAllJobsAsync()
        {
            List<Task> tasksToWait = new List<Task>();

            // Every stop is started before any is awaited, so jobs stop concurrently. With no
            // jobs, WhenAll completes at once.
            Jobs.ForEach(t =>
            {
                var task = t.StopAsync();
                tasksToWait.Add(task);
            });

            await Task.WhenAll(tasksToWait);
        }
    }
}
