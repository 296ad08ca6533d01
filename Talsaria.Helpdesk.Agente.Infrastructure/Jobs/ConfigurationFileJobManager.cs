using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Configuration;
using Talsaria.Helpdesk.Agente.Domain.Config;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Jobs;

/// <summary>
/// Starts each job with the due time and period of its entry in the "TimerConfig" section of the
/// settings, the entry whose Name is the job's class name, e.g.
/// "TimerConfig": [ { "Name": "ArmazenamentoJob", "Due": 60000, "Period": 3600000 } ].
/// A job without an entry is not started.
/// </summary>
public class ConfigurationFileJobManager : JobManager
{
    public const string SECTION_NAME = nameof(TimerConfig);

    private readonly IAppConfiguration _appConfiguration;
    private readonly ILogger<ConfigurationFileJobManager> _logger;

    public ConfigurationFileJobManager(IAppConfiguration appConfiguration, ILogger<ConfigurationFileJobManager> logger)
    {
        ArgumentNullException.ThrowIfNull(appConfiguration);
        ArgumentNullException.ThrowIfNull(logger);

        _appConfiguration = appConfiguration;
        _logger = logger;
    }

    /// <summary>
    /// The returned task completes when every started job has stopped.
    /// </summary>
    public override async Task StartJobsAsync(CancellationToken token)
    {
        _logger.LogInformation(Resources.MSG_STARTING_JOBS, Jobs.Count);

        var timers = _appConfiguration.GetSection<List<TimerConfig>>(SECTION_NAME) ?? new List<TimerConfig>();
        var running = new List<Task>();

        foreach (var job in Jobs)
        {
            var name = job.GetType().Name;
            var timer = timers.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            if (timer is null)
            {
                _logger.LogWarning(Resources.MSG_SECTION_NOT_FOUND_CONFIG_FILE, $"{SECTION_NAME}:{name}");
                continue;
            }

            try
            {
                running.Add(job.StartAsync(TimeSpan.FromMilliseconds(timer.Due), TimeSpan.FromMilliseconds(timer.Period), token));
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, Resources.MSG_FAILED_START_JOB, name);
            }
        }

        await Task.WhenAll(running);
    }
}
