using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.EventViewer;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer;
using Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.EventViewer;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta
{
    /// <summary>
    /// Watches the event log with the levels and event ids of the setting, stores each event
    /// received and sends the stored ones, at most maximo_alertas at a time, every
    /// tempo_envio_alerta minutes.
    /// </summary>
    [SupportedOSPlatform("Windows")]
    public class MonitoramentoAlertaEventViewer : IMonitoramentoAlertaEventViewer
    {
        private readonly IEventViewerMonitor _eventViewerMonitor;
        private readonly IEventViewerControlSender _eventViewerControlSender;
        private readonly IEventViewerMultiQueryBuilder _eventViewerMultiQueryBuilder;
        private readonly IConfiguracaoService _configuracaoService;
        private readonly ILogger<MonitoramentoAlertaEventViewer> _logger;
        private bool _started;
        private DateTime? _lastSend;

        public MonitoramentoAlertaEventViewer(
            IEventViewerMonitor eventViewerMonitor,
            IEventViewerControlSender eventViewerControlSender,
            IEventViewerMultiQueryBuilder eventViewerMultiQueryBuilder,
            IConfiguracaoService configuracaoService,
            ILogger<MonitoramentoAlertaEventViewer> logger)
        {
            ArgumentNullException.ThrowIfNull(eventViewerMonitor);
            ArgumentNullException.ThrowIfNull(eventViewerControlSender);
            ArgumentNullException.ThrowIfNull(eventViewerMultiQueryBuilder);
            ArgumentNullException.ThrowIfNull(configuracaoService);
            ArgumentNullException.ThrowIfNull(logger);

            _eventViewerMonitor = eventViewerMonitor;
            _eventViewerControlSender = eventViewerControlSender;
            _eventViewerMultiQueryBuilder = eventViewerMultiQueryBuilder;
            _configuracaoService = configuracaoService;
            _logger = logger;
        }

        public async Task VerifyAsync(ConfiguracaoAlertaEventViewerDTO configuracao)
        {
            if (configuracao is null || !configuracao.status_id)
            {
                _logger.LogInformation(Resources.MSG_EVENT_VIEWER_DISABLED);
                await StopAsync();
                return;
            }

            if (configuracao.tempo_envio_alerta <= 0)
            {
                _logger.LogWarning(Resources.MSG_EVENT_VIEWER_TIME_NOT_INFORMED);
                return;
            }

            try
            {
                // The query is built once; a changed setting takes effect after the watching is
                // switched off and on again.
                if (_started)
                    _logger.LogDebug(Resources.MSG_MONITORING_ALREADY_STARTED);
                else
                    await StartAsync(configuracao);
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_EVENT_VIEWER_MONITORING_FAILED);
                return;
            }

            try
            {
                await _eventViewerControlSender.PersistInformationAsync();
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_PERSIST_EVENTVIEWER_ALERTS);
            }

            if (_lastSend.HasValue && DateTime.Now < _lastSend.Value.AddMinutes(configuracao.tempo_envio_alerta))
                return;

            try
            {
                await _eventViewerControlSender.SendAlertsAsync(configuracao.maximo_alertas);
                _lastSend = DateTime.Now;
            }
            catch (Exception ex)
            {
                // The events stay stored as not sent and go with the next attempt.
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_SEND_EVENT_VIEWER_TO_API);
            }
        }

        private async Task StartAsync(ConfiguracaoAlertaEventViewerDTO configuracao)
        {
            var query = BuildQuery(configuracao);

            // Events written since the last verification are read back when each log is watched.
            DateTime lastVerification = DateTime.Now;
            try
            {
                lastVerification = (await _configuracaoService.GetAsync())?.UltimaVerificaoEventos ?? DateTime.Now;
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_EVENT_VIEWER_FAILED_GET_LAST_CHECK_DATE);
            }

            _eventViewerMonitor.MessageReceived += EventViewerMessageReceived;
            _eventViewerMonitor.Start(lastVerification, query);
            _started = true;
        }

        private async Task StopAsync()
        {
            if (!_started)
                return;

            await _eventViewerMonitor.StopAsync();
            _eventViewerMonitor.MessageReceived -= EventViewerMessageReceived;
            _started = false;
        }

        /// <summary>
        /// One query per event level; the ids of a level, when given, narrow it to those events.
        /// With no level in the setting, the builder's default (critical events) is used.
        /// </summary>
        private string BuildQuery(ConfiguracaoAlertaEventViewerDTO configuracao)
        {
            var eventos = configuracao.condicao_eventos.GroupEvents();

            _eventViewerMultiQueryBuilder.ClearQuery();

            if (eventos is null || eventos.Count == 0)
            {
                _eventViewerMultiQueryBuilder.CreateDefaultQuery();
            }

            foreach (var evento in eventos ?? Enumerable.Empty<EventoConfiguracaoDTO>())
            {
                var levelQuery = _eventViewerMultiQueryBuilder[evento.Nivel];

                if (evento.Ids.Count > 0)
                {
                    Query ids = null;
                    foreach (var id in evento.Ids)
                    {
                        ids = ids is null ? new Query($"System/EventID={id}") : ids.Or(new Query($"System/EventID={id}"));
                    }

                    levelQuery.And(new ParentesesQuery(ids));
                }
            }

            // The joins are cleared after building, so each level query keeps only its own
            // conditions for the time-bounded reads.
            return _eventViewerMultiQueryBuilder.BuildQuery(true);
        }

        private void EventViewerMessageReceived(object sender, EventLogInfo e)
        {
            _logger.LogDebug(Resources.MSG_EVENT_VIEWER_RECEIVED, e.RecordId);
            _eventViewerControlSender.AddEvent(e);
        }
    }
}
