/*
 * Keeps Windows event-log subscriptions in step with the set of logs on the machine and
 * republishes their events through MessageReceived. Start stores the query and a starting time,
 * subscribes once to the watcher and launches a background loop that polls the log names every
 * Interval milliseconds. For each new log, the events since the starting time are first replayed
 * through the query-last-logs service, and then a live watcher is attached. Each log that
 * disappears has its watcher removed. StopAsync signals the loop, waits for it to end and tears
 * all watchers down.
 */
using Talsaria.Helpdesk.Infraestrutura.Log;
using Talsaria.Helpdesk.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Infraestrutura.EventViewer
{
    public class EventViewerMonitor : IEventViewerMonitor, IEventViewerMessageReceived
    {
        private const int DEFAULT_TIME_TO_MONITOR_LOG_NAMES = 1000;
        private Task _taskMonitorLogNames = null;
        private string _savedQuery;
        private DateTime _lastTimeVerification;
        private int _interval = DEFAULT_TIME_TO_MONITOR_LOG_NAMES;


        /// <summary>
        /// StopAsync sets this auto-reset signal; the loop's WaitOne serves both as the polling
        /// delay and as the stop check.
        /// </summary>
        private readonly AutoResetEvent _timerEvent;
        private readonly IEventViewerQueryLastLogs _queryLogs;
        private readonly IEventViewerWatcher _eventViewerWatcher;

        public event EventHandler<EventLogInfo> MessageReceived;

        public int Interval
        {
            get { return _interval; }
            set
            {
                if (!(_interval > 0))
                    throw new ArgumentException("Interval must be greather than zero");
                _interval = value;
            }
        }
        public EventViewerMonitor(IEventViewerQueryLastLogs queryLogs, IEventViewerWatcher eventViewerWatcher)
        {
            _queryLogs = queryLogs;
            _eventViewerWatcher = eventViewerWatcher;
            _timerEvent = new AutoResetEvent(false);
        }

        private void EventViewerMessageReceived(object sender, EventLogInfo e)
        {
            OnEventReceived(e);
        }

        protected virtual void OnEventReceived(EventLogInfo eventInfo)
        {
            MessageReceived?.Invoke(this, eventInfo);
        }

        /// <summary>
        /// Calling Start again while it is running only replaces the saved query and starting time,
        /// and those apply only to logs found afterwards; the subscription and the loop are created
        /// once.
        /// </summary>
        public void Start(DateTime lastTimeVerification, string query)
        {
            if (string.IsNullOrEmpty(query))
                throw new ArgumentNullException(query);

            _savedQuery = query;
            _lastTimeVerification = lastTimeVerification;

            // Checking the task for null keeps the handler from being subscribed twice across
            // repeated Start calls.
            if (_taskMonitorLogNames == null)
                _eventViewerWatcher.MessageReceived += EventViewerMessageReceived;
            _taskMonitorLogNames = _taskMonitorLogNames ?? Task.Run(() => MonitorLogNames());
        }

        public async Task StopAsync()
        {
            if (_taskMonitorLogNames != null)
            {
                _timerEvent.Set();
                // The loop has finished before the handler is unsubscribed and the watchers are
                // removed, so it cannot add a watcher after the teardown.
                await _taskMonitorLogNames;
                _eventViewerWatcher.MessageReceived -= EventViewerMessageReceived;
                _eventViewerWatcher.RemoveAll();
                _taskMonitorLogNames = null;
            }
        }


        protected virtual void MonitorLogNames()
        {
            // Starting from an empty set makes the first pass treat every existing log as new, so
            // all of them are replayed and watched.
            IEnumerable<string> logNames = Enumerable.Empty<string>();

            while (true)
            {
                var receivedLogs = EventLogSession.GlobalSession.GetLogNames();
                RemoveNonExistingLogs(logNames, receivedLogs);
                AddNewLogs(logNames, receivedLogs);

                logNames = receivedLogs;
                // WaitOne returns true only when StopAsync sets the event; on timeout it returns
                // false and the next poll runs.
                var shouldStop = _timerEvent.WaitOne(_interval);
                if (shouldStop)
                    return;

            }
        }

        private void AddNewLogs(IEnumerable<string> currentLogs, IEnumerable<string> receivedLogs)
        {
            var newLogs = receivedLogs.Except(currentLogs);
            foreach (var newLog in newLogs)
            {
                CreateWatcher(newLog, _savedQuery);
            }
        }

        private void RemoveNonExistingLogs(IEnumerable<string> currentLogs, IEnumerable<string> receivedLogs)
        {
            var removedLogs = currentLogs.Except(receivedLogs);
            foreach (var removedLog in removedLogs)
            {
                _eventViewerWatcher.RemoveWatcher(removedLog);
            }
        }

        private void CreateWatcher(string logName, string query)
        {
            // Events from _lastTimeVerification up to now are raised to subscribers before the
            // live watcher for this log is attached.
            EventLogInfo[] logs = _queryLogs.GetLogs(logName, _lastTimeVerification, DateTime.Now);

            Array.ForEach(logs, l => OnEventReceived(l));
            _eventViewerWatcher.AddWatcher(logName, query);
        }
    }
}
