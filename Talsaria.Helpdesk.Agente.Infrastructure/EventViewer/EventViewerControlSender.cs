/*
 * Buffers event-log entries in memory, stores them in a repository, and later groups the stored
 * unsent entries into alerts and sends them through the alert API. AddEvent appends to an
 * in-memory list under one semaphore. PersistInformationAsync drains that list under the same
 * semaphore, and also takes a second semaphore for each entry. That second semaphore also guards
 * the repository reads and updates in SendAlertsAsync and GetLogs. An added event can only become
 * part of an alert after a persist call has stored it.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer;
using Talsaria.Helpdesk.Agente.Domain.EventViewer;
using Talsaria.Helpdesk.Agente.Domain.Exceptions;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Runtime.Versioning;
using AutoMapper;
using EventLog = Talsaria.Helpdesk.Agente.Domain.Entities.EventLog;

namespace Talsaria.Helpdesk.Agente.Infrastructure.EventViewer
{
    [SupportedOSPlatform("Windows")]
    public class EventViewerControlSender : IEventViewerControlSender
    {
        private readonly IMapper _mapper;
        private readonly IEventViewerRepositoryManager _eventViewerRepositoryManager;
        private readonly IEventViewerMultipleAlertsConverter _eventViewerMultipleAlertConverter;
        private readonly IAlertAPI _alertAPI;
        private readonly ILogger<EventViewerControlSender> _logger;
        /// <summary>
        /// Guards _eventList and is held for the whole drain in PersistInformationAsync, so
        /// AddEvent calls made during a persist wait until it finishes.
        /// </summary>
        private SemaphoreSlim _eventsLock;
        /// <summary>
        /// Serializes repository access between persisting entries, reading unsent logs and marking
        /// sent ones.
        /// </summary>
        private SemaphoreSlim _repositoryLock;
        /// <summary>
        /// Pending entries not yet stored; they are processed and removed from the front, oldest
        /// first.
        /// </summary>
        private List<EventLogInfo> _eventList;

        /// <summary>
        /// The fourth parameter is stored as the repository manager and the third as the alert
        /// converter, so the parameter types, not their names, decide what each field holds.
        /// </summary>
        public EventViewerControlSender(
            IMapper mapper, 
            IAlertAPI alertAPI,
            IEventViewerMultipleAlertsConverter alertaMultiploConverter, 
            IEventViewerRepositoryManager eventViewerMultipleAlertConverter, 
            ILogger<EventViewerControlSender> logger)
        {
            ArgumentNullException.ThrowIfNull(mapper);
            ArgumentNullException.ThrowIfNull(alertAPI);
            ArgumentNullException.ThrowIfNull(alertaMultiploConverter);
            ArgumentNullException.ThrowIfNull(eventViewerMultipleAlertConverter);
            ArgumentNullException.ThrowIfNull(logger);

            _mapper = mapper;
            _alertAPI = alertAPI; 
            _eventViewerMultipleAlertConverter = alertaMultiploConverter;
            _eventViewerRepositoryManager = eventViewerMultipleAlertConverter;
            _logger = logger;
            _eventsLock = new SemaphoreSlim(1);
            _repositoryLock = new SemaphoreSlim(1);
            _eventList = new List<EventLogInfo>();
        }

        /// <summary>
        /// Uses the synchronous Wait, so the calling thread blocks while a persist is draining the
        /// list.
        /// </summary>
        public void AddEvent(EventLogInfo e)
        {
            _eventsLock.Wait();
            try
            {
                _eventList.Add(e);
            }
            finally
            {
                _eventsLock.Release();
            }
        }

        /// <summary>
        /// Each entry is mapped to the domain EventLog and stored only if the repository does not
        /// already report it as existing. When the list is empty, the last-verification marker is
        /// updated. If mapping or a repository call throws, the entry stays at the front and the
        /// exception propagates. The marker update is then skipped, and the next call starts again
        /// with that entry.
        /// </summary>
        public async Task PersistInformationAsync()
        {
            try
            {
                await _eventsLock.WaitAsync();
                while (_eventList.Count > 0)
                {
                    try
                    {
                        // The repository lock is taken per entry rather than around the loop, so
                        // SendAlertsAsync can reach the repository between two entries.
                        await _repositoryLock.WaitAsync();
                        var log = _mapper.Map<EventLog>(_eventList.First());
                        if(!(await _eventViewerRepositoryManager.EventExistsAsync(log)))
                        {
                            await _eventViewerRepositoryManager.AddAsync(log);
                        }
                        // The entry is removed only after the existence check and any add have
                        // completed, so an entry the repository already had is dropped without
                        // being stored again.
                        _eventList.RemoveAt(0);
                    }
                    finally
                    {
                        _repositoryLock.Release();
                    }

                }

                // Runs while the list lock is still held but outside the repository lock.
                await _eventViewerRepositoryManager.UpdateLastVerificationAsync();

            }
            finally
            {
                _eventsLock.Release();
            }
        }

        /// <summary>
        /// After the alerts are sent, every occurrence id of every sent alert is marked as sent,
        /// and then all sent records are removed. If SendListAsync throws, nothing is marked and
        /// the logs stay unsent for the next call.
        /// </summary>
        public async Task SendAlertsAsync(int quantity)
        {
            // GetLogs returns an empty sequence on failure, so a read error leads to no alerts
            // rather than an exception here.
            var logs = await GetLogs();
            var alerts = _eventViewerMultipleAlertConverter.GroupAlerts(logs);
            // With quantity 2 and three groups whose earliest occurrences are at 10:00, 09:00 and
            // 11:00, the groups starting at 09:00 and 10:00 are kept. Zero or negative sends every
            // group.
            alerts = FilterAlerts(quantity, alerts);
            _logger.LogDebug(Resources.MSG_LOGS_QUANTITY_ALERTS_QUANTITY, logs.Count(), alerts.Count());
            if (alerts.Count() > 0)
            {
                _logger.LogDebug(Resources.MSG_SENDING_ALERTS_QUANTITY, alerts.Count());
                await _alertAPI.SendListAsync(alerts);
                try
                {
                    await _repositoryLock.WaitAsync();
                    foreach (var a in alerts)
                    {
                        foreach (var o in a.ocorrencias)
                        {
                            try
                            {
                                // An id the repository no longer has is skipped, so one missing
                                // record does not stop the remaining occurrences from being
                                // marked.
                                await _eventViewerRepositoryManager.UpdateSentAsync(o.Id);
                            }
                            catch (EntityNotFoundException) { }
                        }
                    }
                    // Still inside the repository lock, so no persisted entry can be added between
                    // marking and removal.
                    await _eventViewerRepositoryManager.RemoveAllSentAsync();
                }
                finally
                {
                    _repositoryLock.Release();
                }
            }
        }

        /// <summary>
        /// Each group is ordered by the earliest of its occurrence timestamps, parsed exactly as
        /// yyyyMMddHHmmss with the invariant culture. Any other layout makes ParseExact throw a
        /// FormatException, and a group with no occurrences makes Min throw. ToList fixes the
        /// result so the later Count calls do not sort again.
        /// </summary>
        private static IEnumerable<AlertaMultiploDTO> FilterAlerts(int quantity, IEnumerable<AlertaMultiploDTO> alerts)
        {
            if (quantity > 0)
            {
                alerts = alerts.OrderBy(alerta => alerta.ocorrencias.Select(x => DateTime.ParseExact(x.data, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture)).Min()).Take(quantity).ToList();
            }

            return alerts;
        }

        /// <summary>
        /// Reads unsent logs under the repository lock. Any exception is logged and saved through
        /// LogErrorAndSaveToDB, and the empty default is returned instead.
        /// </summary>
        private async Task<IEnumerable<EventLog>> GetLogs()
        {
            IEnumerable<EventLog> result = Enumerable.Empty<EventLog>();
            try
            {
                await _repositoryLock.WaitAsync();
                result = await _eventViewerRepositoryManager.GetNotSentAsync();
            }
            catch (Exception exception)
            {
                await _logger.LogErrorAndSaveToDB(exception, Resources.MSG_FAILED_GET_LOGS_FROM_EVENT_VIEWER);
            }
            finally
            {
                _repositoryLock.Release();
            }

            return result;
        }
    }
}
