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
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Execution;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

/// <summary>
/// Watches the processes the user runs: the monitor's started processes (and those running when it
/// starts) are stored, and each run sends the stored executions to the server and clears them.
/// </summary>
public class MonitoramentoProcessoJob : Job
{
    private readonly IProcessExecutionMonitor _processExecutionMonitor;
    private readonly IExecucaoProcessoService _execucaoProcessoService;
    private readonly IDeviceAPI _deviceAPI;
    private readonly IMapper _mapper;
    private readonly ILogger<MonitoramentoProcessoJob> _logger;
    // The service's context takes one operation at a time; the monitor raises from its own thread.
    private readonly SemaphoreSlim _serviceLock = new SemaphoreSlim(1, 1);
    private bool _started;

    public MonitoramentoProcessoJob(IAsyncTimer timer,
        IProcessExecutionMonitor processExecutionMonitor,
        IExecucaoProcessoService execucaoProcessoService,
        IDeviceAPI deviceAPI,
        IMapper mapper,
        ILogger<MonitoramentoProcessoJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(processExecutionMonitor, nameof(processExecutionMonitor));
        ArgumentNullException.ThrowIfNull(execucaoProcessoService, nameof(execucaoProcessoService));
        ArgumentNullException.ThrowIfNull(deviceAPI, nameof(deviceAPI));
        ArgumentNullException.ThrowIfNull(mapper, nameof(mapper));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _processExecutionMonitor = processExecutionMonitor;
        _execucaoProcessoService = execucaoProcessoService;
        _deviceAPI = deviceAPI;
        _mapper = mapper;
        _logger = logger;
    }

    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_TASK_USER_PROCESS_MONITORING_STARTED);

        if (!_started)
        {
            _started = true;
            _processExecutionMonitor.ProcessStarted += async (_, e) => await StoreAsync(new[] { e.Process });
            _processExecutionMonitor.Start();
            await StoreAsync(_processExecutionMonitor.GetProcessRunning(true));
        }

        await _serviceLock.WaitAsync(cancellatonToken);
        try
        {
            var executions = (await _execucaoProcessoService.GetAllAsync()).ToList();
            if (executions.Count > 0)
            {
                _logger.LogInformation(Resources.MSG_SENDING_LAST_EXECUTION_PROCESS, executions.Count);
                await _deviceAPI.PostLastExecutionProcessAsync(_mapper.Map<IEnumerable<ProcessStartDTO>>(executions));
                await _execucaoProcessoService.TruncateDataAsync();
            }
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_SENDING_LAST_EXECUTION_PROCESS_FAILURE);
        }
        finally
        {
            _serviceLock.Release();
        }

        _logger.LogInformation(Resources.MSG_TASK_USER_PROCESS_MONITORING_FINISHED);
    }

    private async Task StoreAsync(IEnumerable<ProcessStart> processes)
    {
        await _serviceLock.WaitAsync();
        try
        {
            foreach (var process in processes)
            {
                try
                {
                    _logger.LogDebug(Resources.MSG_NEW_PROCESS, process.ProcessName);
                    await _execucaoProcessoService.AddOrUpdateAsync(_mapper.Map<ExecucaoProcesso>(process));
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(ex, Resources.MSG_USER_PROCESS_MONITORING_FAILURE);
                }
            }
        }
        finally
        {
            _serviceLock.Release();
        }
    }
}
