using System;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Jobs.Facade;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

/// <summary>
/// Guarda, de tempo em tempo, o navegador padrão do usuário logado na configuração do agente.
/// </summary>
[SupportedOSPlatform("Windows")]
public class NavegadorPadraoJob : Job
{
    private readonly IDefaultBrowserVerifierFacade _defaultBrowserVerifierFacade;
    private readonly ILogger<NavegadorPadraoJob> _logger;

    public NavegadorPadraoJob(IAsyncTimer timer,
        IDefaultBrowserVerifierFacade defaultBrowserVerifierFacade,
        ILogger<NavegadorPadraoJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(defaultBrowserVerifierFacade, nameof(defaultBrowserVerifierFacade));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _defaultBrowserVerifierFacade = defaultBrowserVerifierFacade;
        _logger = logger;
    }

    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_DEFAULT_BROWSER_TASK_STARTED);

        await _defaultBrowserVerifierFacade.VerifyDefaultBrowserAsync();

        _logger.LogInformation(Resources.MSG_DEFAULT_BROWSER_TASK_FINISHED);
    }
}
