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
/// Abre, de tempo em tempo, a interface do agente na sessão do usuário logado se ela não estiver aberta.
/// </summary>
[SupportedOSPlatform("Windows")]
public class IniciaInterfaceJob : Job
{
    private readonly IInterfaceLauncherFacade _interfaceLauncherFacade;
    private readonly ILogger<IniciaInterfaceJob> _logger;

    public IniciaInterfaceJob(IAsyncTimer timer,
        IInterfaceLauncherFacade interfaceLauncherFacade,
        ILogger<IniciaInterfaceJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(interfaceLauncherFacade, nameof(interfaceLauncherFacade));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _interfaceLauncherFacade = interfaceLauncherFacade;
        _logger = logger;
    }

    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_INTERFACE_LAUNCHER_TASK_STARTED);

        await _interfaceLauncherFacade.LaunchInterfaceAsync();

        _logger.LogInformation(Resources.MSG_INTERFACE_LAUNCHER_TASK_FINISHED);
    }
}
