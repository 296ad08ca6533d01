/*
 * Fetches the device's triggers from the API in one call, maps the service entries to
 * ParametroMonitoramento objects and has them checked, then hands the script entries to the script
 * verifier. The steps run in sequence inside one try block, so a throw from the fetch, the mapping
 * or the monitoring check skips the scripts for that run.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Jobs.Facade;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

public class GatilhoDispositivoJob : Job
{
    private readonly IDeviceTriggerAPI _deviceTriggerAPI;
    private readonly IScriptVerifierFacade _scriptVerifierFacade;
    private readonly IMonitoringParametersVerifier _monitoringParametersVerifier;
    private readonly ILogger<GatilhoDispositivoJob> _logger;
    private readonly IMapper _mapper;

    public GatilhoDispositivoJob(
        IAsyncTimer timer,
        IDeviceTriggerAPI deviceTriggerAPI,
        IMapper mapper,
        IScriptVerifierFacade scriptVerifierFacade,
        IMonitoringParametersVerifier monitoringParametersVerifier,
        ILogger<GatilhoDispositivoJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(deviceTriggerAPI, nameof(deviceTriggerAPI));
        ArgumentNullException.ThrowIfNull(mapper, nameof(mapper));
        ArgumentNullException.ThrowIfNull(scriptVerifierFacade, nameof(scriptVerifierFacade));
        ArgumentNullException.ThrowIfNull(monitoringParametersVerifier, nameof(monitoringParametersVerifier));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _deviceTriggerAPI = deviceTriggerAPI;
        _mapper = mapper;
        _scriptVerifierFacade = scriptVerifierFacade;
        _monitoringParametersVerifier = monitoringParametersVerifier;
        _logger = logger;
    }

    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_DEVICE_TRIGGER_TASK_STARTED);

        try
        {
            var triggersDTO = await _deviceTriggerAPI.GetTriggersAsync();

            // AutoMapper needs a configured map from the service DTO type to
            // ParametroMonitoramento; without one, Map throws here and the exception is caught
            // below.
            var services = _mapper.Map<IEnumerable<ParametroMonitoramento>>(triggersDTO.servicos);
            await _monitoringParametersVerifier.VerifyMonitoringParametersAsync(services);

            // Aguarda o fim da execução de todos os scripts
            await _scriptVerifierFacade.VerifyScripts(triggersDTO.scripts);
        }
        catch (Exception ex)
        {
            // Every failure is logged and saved through the extension rather than rethrown, so the
            // finished message below is still written after a handled failure.
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_DEVICE_TRIGGER_TASK_FAILURE);
        }

        _logger.LogInformation(Resources.MSG_DEVICE_TRIGGER_TASK_FINISHED);
    }
}
