/*
 * Manages one live EventLogWatcher per log name and republishes each written event record as an
 * EventLogInfo through MessageReceived. AddWatcher, RemoveWatcher and RemoveAll all change the
 * dictionary while holding _syncLock. The record callback runs on the watcher's own thread and
 * does not take the lock.
 */
using Talsaria.Helpdesk.Infraestrutura.Log;
using Talsaria.Helpdesk.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;

namespace Talsaria.Helpdesk.Infraestrutura.EventViewer
{
    public class EventViewerWatcher : IEventViewerWatcher, IEventViewerMessageReceived
    {
        private static readonly ILoggerWrapper _log = LoggerFactory.LogFunc();
        private Dictionary<string, EventLogWatcher> _watchers;
        private object _syncLock;

        public event EventHandler<EventLogInfo> MessageReceived;

        public EventViewerWatcher()
        {
            _syncLock = new object();
            _watchers = new Dictionary<string, EventLogWatcher>();
        }

        public void AddWatcher(string log, string query)
        {
            lock (_syncLock)
            {
                // A log that is already watched is left as it is, so the first query given for it
                // stays in effect.
                if (!_watchers.ContainsKey(log))
                {
                    try
                    {
                        EventLogQuery eventLogQuery = new EventLogQuery(log, PathType.LogName, query);
                        _watchers[log] = new EventLogWatcher(eventLogQuery);
                        _watchers[log].EventRecordWritten += Watcher_EventRecordWritten;
                        _watchers[log].Enabled = true;
                        _log.InfoFormat($"Criou watcher: {log} com a query {query} ");

                    }
                    catch (Exception e)
                    {
                        _log.Error($"Erro ao criar watcher {log}: {e.Message}", false);
                        // If the failure comes after the entry was stored, for example when
                        // enabling throws, the half-built watcher is unhooked and removed so that
                        // a later AddWatcher can try again.
                        if (_watchers.TryGetValue(log, out var falho))
                        {
                            falho.EventRecordWritten -= Watcher_EventRecordWritten;
                            _watchers.Remove(log);
                        }
                    }
                }
            }
        }

        public void RemoveWatcher(string log)
        {
            lock (_syncLock)
            {
                if (_watchers.ContainsKey(log))
                {
                    _log.InfoFormat($"Removeu watcher: {log}");
                    _watchers[log].EventRecordWritten -= Watcher_EventRecordWritten;
                    _watchers[log].Enabled = false;
                    _watchers.Remove(log);
                }
            }
        }

        protected virtual void OnEventReceived(EventLogInfo eventInfo)
        {
            MessageReceived?.Invoke(this, eventInfo);
        }


        private void Watcher_EventRecordWritten(object sender, EventRecordWrittenEventArgs e)
        {
            if (e.EventRecord != null)
            {
                // Id is the event identifier and RecordId is the record number cast to int, or -1
                // when the record has none.
                var eventInfo = new EventLogInfo
                {
                    Id = e.EventRecord.Id,
                    RecordId = e.EventRecord.RecordId != null ? (int)e.EventRecord.RecordId : -1,
                };

                // Data stays unset when the record has no creation time.
                if (e.EventRecord.TimeCreated.HasValue)
                {
                    eventInfo.Data = e.EventRecord.TimeCreated.Value.ToString("yyyyMMddHHmmss");
                }

                eventInfo.Source = e.EventRecord.ProviderName;

                // FormatDescription renders the message text from the provider's metadata.
                eventInfo.Mensagem = e.EventRecord.FormatDescription();
                OnEventReceived(eventInfo);
            }
        }

        public void RemoveAll()
        {
            lock (_syncLock)
            {
                // Only properties change inside the loop; the dictionary itself is cleared after
                // the enumeration ends, since removing entries during enumeration would throw.
                foreach (var key in _watchers.Keys)
                {
                    _watchers[key].Enabled = false;
                    _watchers[key].EventRecordWritten -= Watcher_EventRecordWritten;
                }
                _watchers.Clear();
            }
        }
    }
}
