using Microsoft.Extensions.Hosting;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Jobs;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Domain.Exceptions;
using Talsaria.Helpdesk.Agente.Linguagem;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Software;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Extensions;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

/// <summary>
/// Job que verifica se o programa está ativo/desativo para executar tarefa de desinstalação do Agente.
/// </summary>
public class DesinstalaAgenteJob : Job
{
    private readonly ILogger<DesinstalaAgenteJob> _logger;
    private readonly IAgentUninstaller _agentUninstaller;
    private readonly IDeviceAPI _deviceAPI;
    private readonly IHostApplicationLifetime _hostLifeTime;

    /// <summary>
    /// Construtor padrão
    /// A Classe usa no construtor a Interface do Timer
    /// </summary>
    /// <param name="timer">Agrupa as configurações e regras de tempo de execução da task</param>
    /// <param name="deviceAPI">Interface para lidar com endpoints para send-data a API aabase no computador</param>
    /// <param name="agentUninstaller">Interface que abstrai a desinstalação do agente</param>
    /// <param name="hostLifetime">Interface que abstrai o estado de aplicação do serviço</param>
    /// <exception cref="ArgumentNullException"></exception>
    public DesinstalaAgenteJob(IAsyncTimer timer,
                                IDeviceAPI deviceAPI,
                                IAgentUninstaller agentUninstaller,
                                IHostApplicationLifetime hostLifetime,
                                ILogger<DesinstalaAgenteJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(deviceAPI, nameof(deviceAPI));
        ArgumentNullException.ThrowIfNull(agentUninstaller, nameof(agentUninstaller));
        ArgumentNullException.ThrowIfNull(hostLifetime, nameof(hostLifetime));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _agentUninstaller = agentUninstaller;
        _deviceAPI = deviceAPI;
        _hostLifeTime = hostLifetime;
        _logger = logger;
    }

    /// <summary>
    /// Uninstalls the agent only when the API reports the device as not active; an active device
    /// only logs. Errors are logged and saved but not rethrown, so the finished message is logged
    /// on every run.
    /// </summary>
    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_AGENT_UNINSTALL_TASK_STARTED);
        try
        {
            // método remover o agent
            var status = await _deviceAPI.GetDeviceStatusAsync();
            if (!status.is_ativo)
            { 
                await TryRemoveSoftwareAsync();
            }
            else
            {
                _logger.LogInformation(Resources.MSG_SOFTWARE_ACTIVE);
            }
        }
        catch (SoftwareNotFoundException)
        {
            await _logger.LogErrorAndSaveToDB(Resources.MSG_NO_SOFTWARE_FOUND_TO_REMOVE);
        }
        catch (Exception error)
        {
            await _logger.LogErrorAndSaveToDB(error, Resources.MSG_UNINSTALL_AGENT_FAILURE);
        }
        _logger.LogInformation(Resources.MSG_AGENT_UNINSTALL_TASK_FINISHED);

    }
    /// <summary>
    /// The service stops only when RemoveAgentAsync returns true. On false it keeps running, and
    /// nothing is logged here.
    /// </summary>
    private async Task TryRemoveSoftwareAsync()
    {
        if (await _agentUninstaller.RemoveAgentAsync())
        {
            _hostLifeTime.StopApplication();
        }
    }
}
