using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer;
using Talsaria.Helpdesk.Agente.Domain.EventViewer;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.EventViewer
{
    /// <summary>
    /// Holds one EventLogWatcher per log name and forwards each written record as an EventLogInfo.
    /// _syncLock guards the dictionary.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [SupportedOSPlatform("Windows")]
    public class EventViewerWatcher : IEventViewerWatcher, IEventViewerMessageReceived
    {
        private readonly Dictionary<string, EventLogWatcher> _watchers = new Dictionary<string, EventLogWatcher>();
        private readonly object _syncLock = new object();
        private readonly ILogger<EventViewerWatcher> _logger;

        public event EventHandler<EventLogInfo> MessageReceived;

        public EventViewerWatcher(ILogger<EventViewerWatcher> logger)
        {
            ArgumentNullException.ThrowIfNull(logger);

            _logger = logger;
        }

        public ValueTask AddWatcher(string log, string query)
        {
            lock (_syncLock)
            {
                // Only one watcher is kept per log. A later call with a different query for the
                // same log is ignored.
                if (!_watchers.ContainsKey(log))
                {
                    try
                    {
                        var watcher = new EventLogWatcher(new EventLogQuery(log, PathType.LogName, query));
                        watcher.EventRecordWritten += Watcher_EventRecordWritten;
                        watcher.Enabled = true;
                        _watchers[log] = watcher;
                        _logger.LogInformation(Resources.MSG_WATCHER_CREATED, log, query);
                    }
                    catch (Exception e)
                    {
                        // Logs the agent may not read, such as Security without rights, are
                        // skipped; the others are still watched.
                        _logger.LogError(e, Resources.MSG_FAILED_TO_CREATE_WATCHER, log);
                    }
                }
            }

            return ValueTask.CompletedTask;
        }

        public void RemoveWatcher(string log)
        {
            lock (_syncLock)
            {
                if (_watchers.Remove(log, out var watcher))
                {
                    _logger.LogInformation(Resources.MSG_WATCHER_REMOVED, log);
                    // Unhooks before disabling so the removed watcher raises no further events
                    // through this instance.
                    watcher.EventRecordWritten -= Watcher_EventRecordWritten;
                    watcher.Enabled = false;
                    watcher.Dispose();
                }
            }
        }

        public void RemoveAll()
        {
            lock (_syncLock)
            {
                foreach (var watcher in _watchers.Values)
                {
                    watcher.EventRecordWritten -= Watcher_EventRecordWritten;
                    watcher.Enabled = false;
                    watcher.Dispose();
                }
                _watchers.Clear();
            }
        }

        protected virtual void OnEventReceived(EventLogInfo eventInfo)
        {
            MessageReceived?.Invoke(this, eventInfo);
        }

        /// <summary>
        /// Raised on a thread-pool thread owned by EventLogWatcher, not on the thread that added
        /// the watcher.
        /// </summary>
        private void Watcher_EventRecordWritten(object sender, EventRecordWrittenEventArgs e)
        {
            // EventRecord is null when the watcher reports an error through EventException. Those
            // notifications are dropped.
            if (e.EventRecord != null)
            {
                using (e.EventRecord)
                {
                    OnEventReceived(ToEventLogInfo(e.EventRecord, _logger));
                }
            }
        }

        /// <summary>
        /// Id is the event id and RecordId the record's number in its log; the date is local time
        /// as "yyyyMMddHHmmss", null when the record has none.
        /// </summary>
        internal static EventLogInfo ToEventLogInfo(EventRecord record, ILogger logger)
        {
            string message = null;

            try
            {
                message = record.FormatDescription();
            }
            catch (Exception e)
            {
                // A provider whose message file is missing still gives an event, without text.
                logger.LogDebug(e, Resources.MSG_EVENTVIEWER_FORMATDESCRIPTION_ERROR, record.ProviderName);
            }

            return new EventLogInfo(
                record.RecordId.HasValue ? (int)record.RecordId.Value : -1,
                record.ProviderName,
                message,
                record.TimeCreated?.ToString("yyyyMMddHHmmss"))
            {
                Id = record.Id
            };
        }
    }
}
