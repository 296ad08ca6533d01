using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer;
using Talsaria.Helpdesk.Agente.Domain.EventViewer;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.EventViewer
{
    [ExcludeFromCodeCoverage]
    [SupportedOSPlatform("Windows")]
    public class EventViewerQueryTimestampLastLogs : IEventViewerQueryLastLogs
    {
        private readonly IEventViewerMultiQueryBuilder _eventViewerMultiQueryBuilder;
        private readonly ILogger<EventViewerQueryTimestampLastLogs> _logger;

        public EventViewerQueryTimestampLastLogs(IEventViewerMultiQueryBuilder eventViewerMultiQueryBuilder, ILogger<EventViewerQueryTimestampLastLogs> logger)
        {
            ArgumentNullException.ThrowIfNull(eventViewerMultiQueryBuilder);
            ArgumentNullException.ThrowIfNull(logger);

            _eventViewerMultiQueryBuilder = eventViewerMultiQueryBuilder;
            _logger = logger;
        }

        /// <summary>
        /// Runs one time-bounded query per configured level and concatenates the results. They are
        /// grouped by level in GetLevels order, not sorted by time. A log that cannot be read gives
        /// no entry for that level.
        /// </summary>
        public ValueTask<EventLogInfo[]> GetLogs(string logName, DateTime startDate, DateTime endDate)
        {
            var eventInfoList = new List<EventLogInfo>();

            foreach (var level in _eventViewerMultiQueryBuilder.GetLevels())
            {
                var queryString = _eventViewerMultiQueryBuilder[level].BuildQueryWithTimestamp(startDate, endDate);

                try
                {
                    _logger.LogDebug(Resources.MSG_QUERY_LAST_LOGS, logName, level, queryString);

                    using var logReader = new EventLogReader(new EventLogQuery(logName, PathType.LogName, queryString));

                    for (EventRecord record = logReader.ReadEvent(); record != null; record = logReader.ReadEvent())
                    {
                        using (record)
                        {
                            eventInfoList.Add(EventViewerWatcher.ToEventLogInfo(record, _logger));
                        }
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError(e, Resources.MSG_FAILED_QUERY_LOG, logName, level);
                }
            }

            return ValueTask.FromResult(eventInfoList.ToArray());
        }
    }
}
