/*
 * Watches Windows event logs and republishes their entries through its own MessageReceived event.
 * Start stores the query and a start time, subscribes to the watcher, and launches a background
 * loop that polls the list of log names every Interval milliseconds. For each log that appears,
 * entries since the start time are replayed and then a live watcher is added; for each log that
 * disappears, its watcher is removed. StopAsync signals the loop, waits for it, unsubscribes and
 * clears all watchers, so Start can run again afterwards.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer;
using Talsaria.Helpdesk.Agente.Domain.EventViewer;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.EventViewer
{
    [SupportedOSPlatform("Windows")]
    public class EventViewerMonitor : IEventViewerMonitor, IEventViewerMessageReceived
    {
        /// <summary>
        /// Polling period in milliseconds, used as the WaitOne timeout in MonitorLogNames.
        /// </summary>
        private const int DEFAULT_TIME_TO_MONITOR_LOG_NAMES = 1000; 

        /// <summary>
        /// Read on each loop iteration, so a change takes effect after the current wait ends.
        /// </summary>
        public int Interval
        {
            get
            {
                return _interval;
            }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentException(Resources.MSG_INTERVAL_MUST_BE_GREATER_THAN_ZERO);
                }
                _interval = value;
            }
        }

        private int _interval = DEFAULT_TIME_TO_MONITOR_LOG_NAMES;
        private Task _taskMonitorLogNames;
        private string _savedQuery;
        private DateTime _lastTimeVerification;
        /// <summary>
        /// Set by StopAsync to end the wait in MonitorLogNames at once; auto-reset means one Set
        /// ends exactly one wait.
        /// </summary>
        private readonly AutoResetEvent _timerEvent;
        private readonly IEventViewerQueryLastLogs _queryLastLogs;
        private readonly IEventViewerWatcher _eventViewerWatcher;
        private readonly IEventViewerLogNames _eventViewerLogNames;

        public EventViewerMonitor(IEventViewerQueryLastLogs queryLogs, IEventViewerWatcher eventViewerWatcher, IEventViewerLogNames eventViewerLogNames)
        {
            ArgumentNullException.ThrowIfNull(queryLogs);
            ArgumentNullException.ThrowIfNull(eventViewerWatcher);
            ArgumentNullException.ThrowIfNull(eventViewerLogNames);

            _queryLastLogs = queryLogs;
            _eventViewerWatcher = eventViewerWatcher;
            _eventViewerLogNames = eventViewerLogNames;
            _timerEvent = new AutoResetEvent(false);
        }

        private void EventViewerMessageReceived(object sender, EventLogInfo e)
        {
            OnEventReceived(e);
        }
        public event EventHandler<EventLogInfo> MessageReceived;

        protected virtual void OnEventReceived(EventLogInfo eventInfo)
        {
            MessageReceived?.Invoke(this, eventInfo);
        }

        /// <summary>
        /// A repeated Start while the loop runs only replaces the query and start time; it adds no
        /// second subscription and starts no second loop. Watchers already created keep their
        /// query; only logs that appear later use the new one.
        /// </summary>
        public void Start(DateTime lastTimeVerification, string query)
        {
            if(string.IsNullOrEmpty(query))
            {
                throw new ArgumentNullException(nameof(query));
            }
            _savedQuery = query;
            _lastTimeVerification = lastTimeVerification;
            if (_taskMonitorLogNames == null)
                _eventViewerWatcher.MessageReceived += EventViewerMessageReceived;
            _taskMonitorLogNames = _taskMonitorLogNames ?? Task.Run(MonitorLogNames);
        }

        /// <summary>
        /// Does nothing when no loop is running. Awaiting the loop before unsubscribing lets a
        /// watcher creation already in progress finish and publish its replayed entries.
        /// </summary>
        public async Task StopAsync()
        {
            if (_taskMonitorLogNames is not null)
            {
                // If the loop is busy inside an iteration, the event stays set and the next
                // WaitOne returns true immediately.
                _timerEvent.Set();
                await _taskMonitorLogNames;
                _eventViewerWatcher.MessageReceived -= EventViewerMessageReceived;
                _eventViewerWatcher.RemoveAll();
                _taskMonitorLogNames = null;
            }
        }

        /// <summary>
        /// The first pass compares against an empty set, so every existing log gets a replay and a
        /// watcher. WaitOne returns false on timeout, which repeats the loop, and true once the
        /// event is set, which ends it.
        /// </summary>
        protected virtual async Task MonitorLogNames()
        {
            IEnumerable<string> previousLogs = Enumerable.Empty<string>();
            do
            {
                var existingLogs = _eventViewerLogNames.GetLogNames();
                RemoveNonExistingLogs(previousLogs, existingLogs);
                await AddNewLogs(previousLogs, existingLogs);
                // Becomes the baseline for the next poll, so each log is treated as new or removed
                // only once per change.
                previousLogs = existingLogs;
            }
            while (!_timerEvent.WaitOne(_interval));
        }

        private async Task AddNewLogs(IEnumerable<string> currentLogs, IEnumerable<string> receivedLogs)
        {
            // Except yields the distinct names present now that were absent in the previous poll.
            IEnumerable<string> newLogs = receivedLogs.Except(currentLogs);
            foreach (var logName in newLogs)
            {
                await CreateWatcher(logName, _savedQuery);
            }
        }

        private void RemoveNonExistingLogs(IEnumerable<string> currentLogs, IEnumerable<string> receivedLogs)
        {
            IEnumerable<string> removedLogs = currentLogs.Except(receivedLogs);
            foreach (var logName in removedLogs)
            {
                _eventViewerWatcher.RemoveWatcher(logName);
            }
        }

        /// <summary>
        /// Replays entries from _lastTimeVerification up to now before the live watcher is added. A
        /// log that appears late in the run is also replayed from that same start time.
        /// </summary>
        private async Task CreateWatcher(string logName, string query)
        {
            Array.ForEach(await _queryLastLogs.GetLogs(logName, _lastTimeVerification, DateTime.Now), l =>
            {
                OnEventReceived(l);
            });
            await _eventViewerWatcher.AddWatcher(logName, query);
        }
    }
}
