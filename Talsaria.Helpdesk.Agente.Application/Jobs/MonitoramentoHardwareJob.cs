using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.HardwareMonitoring.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

/// <summary>
/// Job que envia as medições de CPU, memória RAM, temperatura e discos ao servidor. Cada monitor
/// decide, pelo seu intervalo, se mede neste disparo, com as configurações de monitoramento
/// guardadas no banco.
/// </summary>
public class MonitoramentoHardwareJob : Job
{
    private readonly IHardwareMonitorManager _hardwareMonitorManager;
    private readonly IMonitoringAPI _monitoringAPI;
    private readonly IMapper _mapper;
    private readonly ILogger<MonitoramentoHardwareJob> _logger;

    public MonitoramentoHardwareJob(IAsyncTimer timer,
        IHardwareMonitorManager hardwareMonitorManager,
        IMonitoringAPI monitoringAPI,
        IMapper mapper,
        ILogger<MonitoramentoHardwareJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(hardwareMonitorManager, nameof(hardwareMonitorManager));
        ArgumentNullException.ThrowIfNull(monitoringAPI, nameof(monitoringAPI));
        ArgumentNullException.ThrowIfNull(mapper, nameof(mapper));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _hardwareMonitorManager = hardwareMonitorManager;
        _monitoringAPI = monitoringAPI;
        _mapper = mapper;
        _logger = logger;
    }

    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_MONITORING_HARDWARE_TASK_STARTED);

        try
        {
            var logs = await _hardwareMonitorManager.ExecuteAsync();

            // Nothing is sent while no monitor was due.
            if (logs.Any())
            {
                await _monitoringAPI.SaveLogsAsync(_mapper.Map<IEnumerable<MonitoramentoLogDTO>>(logs));
            }
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_MONITORING_HARDWARE_TASK_FAILURE);
        }

        _logger.LogInformation(Resources.MSG_MONITORING_HARDWARE_TASK_FINISHED);
    }
}
