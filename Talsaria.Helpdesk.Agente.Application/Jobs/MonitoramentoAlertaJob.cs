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
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

/// <summary>
/// Job que busca as configurações de alerta do servidor, verifica os limites e envia os alertas
/// novos e os resolvidos.
/// </summary>
public class MonitoramentoAlertaJob : Job
{
    private readonly IAlertAPI _alertAPI;
    private readonly IMonitoramentoAlertaManager _monitoramentoAlertaManager;
    private readonly IMonitoramentoAlertaEventViewer _monitoramentoAlertaEventViewer;
    private readonly IMapper _mapper;
    private readonly ILogger<MonitoramentoAlertaJob> _logger;

    /// <summary>
    /// monitoramentoAlertaEventViewer is null where the event log is not watched (off Windows).
    /// </summary>
    public MonitoramentoAlertaJob(IAsyncTimer timer,
        IAlertAPI alertAPI,
        IMonitoramentoAlertaManager monitoramentoAlertaManager,
        IMonitoramentoAlertaEventViewer monitoramentoAlertaEventViewer,
        IMapper mapper,
        ILogger<MonitoramentoAlertaJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(alertAPI, nameof(alertAPI));
        ArgumentNullException.ThrowIfNull(monitoramentoAlertaManager, nameof(monitoramentoAlertaManager));
        ArgumentNullException.ThrowIfNull(mapper, nameof(mapper));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _alertAPI = alertAPI;
        _monitoramentoAlertaManager = monitoramentoAlertaManager;
        _monitoramentoAlertaEventViewer = monitoramentoAlertaEventViewer;
        _mapper = mapper;
        _logger = logger;
    }

    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_ALERTS_MONITOR_TASK_STARTED);

        try
        {
            _logger.LogDebug(Resources.MSG_GETTING_ALERTS_SETUP);
            var configuracao = await _alertAPI.GetConfigurationAsync();

            _logger.LogDebug(Resources.MSG_GETTING_PER_DISK_ALERTS_SETUP);
            var configuracaoDisco = await _alertAPI.GetDiskConfigurationAsync();

            var ultimosAlertas = await _monitoramentoAlertaManager.VerifyAsync(configuracao, configuracaoDisco);

            await SendAlertsAsync(ultimosAlertas.AlertasErros);
            await ResolveAlertsAsync(ultimosAlertas.AlertasResolvidos);

            if (_monitoramentoAlertaEventViewer is not null)
            {
                await _monitoramentoAlertaEventViewer.VerifyAsync(configuracao?.configuracao_event_viewer);
            }
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_ALERTS_MONITOR_TASK_FAILURE);
        }

        _logger.LogInformation(Resources.MSG_ALERTS_MONITOR_TASK_FINISHED);
    }

    private async Task SendAlertsAsync(IEnumerable<Alerta> alertas)
    {
        if (alertas is null || !alertas.Any())
            return;

        try
        {
            _logger.LogInformation(Resources.MSG_SENDING_ALERTS_TO_API, alertas.Count());
            await _alertAPI.SendListAsync(_mapper.Map<IEnumerable<AlertaDTO>>(alertas));
        }
        catch (Exception ex)
        {
            // The resolved alerts are still sent when the new ones fail.
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_SEND_ALERTS_TO_API);
        }
    }

    private async Task ResolveAlertsAsync(IEnumerable<Alerta> alertas)
    {
        if (alertas is null || !alertas.Any())
            return;

        try
        {
            _logger.LogInformation(Resources.MSG_SENDING_RESOLVED_ALERTS_TO_API, alertas.Count());
            await _alertAPI.ResolveMultiple(_mapper.Map<IEnumerable<AlertaDTO>>(alertas));
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_SEND_RESOLVED_ALERTS_TO_API);
        }
    }
}
