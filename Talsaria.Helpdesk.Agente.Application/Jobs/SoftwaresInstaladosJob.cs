using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Jobs.Facade;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

/// <summary>
/// Informa à API, de tempo em tempo, os programas instalados, removidos ou alterados na máquina.
/// </summary>
public class SoftwaresInstaladosJob : Job
{
    private readonly IInformInstalledSoftwaresFacade _informInstalledSoftwaresFacade;
    private readonly ILogger<SoftwaresInstaladosJob> _logger;

    public SoftwaresInstaladosJob(IAsyncTimer timer,
        IInformInstalledSoftwaresFacade informInstalledSoftwaresFacade,
        ILogger<SoftwaresInstaladosJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(informInstalledSoftwaresFacade, nameof(informInstalledSoftwaresFacade));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _informInstalledSoftwaresFacade = informInstalledSoftwaresFacade;
        _logger = logger;
    }

    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_SOFTWARE_INSTALLED_TASKS_STARTED);

        await _informInstalledSoftwaresFacade.InformInstalledSoftwaresAsync();

        _logger.LogInformation(Resources.MSG_SOFTWARE_INSTALLED_TASKS_FINISHED);
    }
}
