/*
 * Runs one send-logs pass per execution by delegating to the send-logs facade, with a start and a
 * finish message logged around it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Jobs.Facade;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

public class EnviarLogsJob : Job
{
    private readonly ISendLogsFacade _sendLogsFacade;
    private readonly ILogger<EnviarLogsJob> _logger;

    public EnviarLogsJob(IAsyncTimer timer,
        ISendLogsFacade sendLogsFacade,
        ILogger<EnviarLogsJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(sendLogsFacade, nameof(sendLogsFacade));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _sendLogsFacade = sendLogsFacade;
        _logger = logger;
    }

    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_SEND_LOGS_TASK_STARTED);

        // There is no catch here, so an exception from the facade skips the finished message and
        // propagates to the Job base class.
        await _sendLogsFacade.SendLogsAsync();

        _logger.LogInformation(Resources.MSG_SEND_LOGS_TASK_FINISHED);
    }
}
