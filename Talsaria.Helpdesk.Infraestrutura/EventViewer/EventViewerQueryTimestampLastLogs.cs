/*
 * Reads past Windows event-log entries of one log within a time range, running one query per level
 * registered in the multi-query builder, and turns each entry into an EventLogInfo. Each level's
 * XPath gets the TimeCreated range added, is run through EventLogReader and has three system
 * properties projected from it. A failure is logged per level and skips only that level. The
 * monitor uses the combined array to replay the events since its starting time before it attaches
 * a live watcher.
 */
using Talsaria.Helpdesk.Infraestrutura.Log;
using Talsaria.Helpdesk.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq;

namespace Talsaria.Helpdesk.Infraestrutura.EventViewer
{
    public class EventViewerQueryTimestampLastLogs : IEventViewerQueryLastLogs
    {
        private static readonly ILoggerWrapper _log = LoggerFactory.LogFunc();
        public IEventViewerMultiQueryBuilder _eventQueryManager;

        public EventViewerQueryTimestampLastLogs(IEventViewerMultiQueryBuilder eventQueryManager)
        {
            _eventQueryManager = eventQueryManager;
        }

        public EventLogInfo[] GetLogs(string logName, DateTime startDate, DateTime endDate)
        {
            var eventInfoList = new List<EventLogInfo>();
            foreach (var level in _eventQueryManager.GetLevels())
            {
                var query = _eventQueryManager[level];
                var queryString = query.BuildQueryWithTimestamp(startDate, endDate);

                try
                {

                    _log.InfoFormat($"Consultando ultimos logs de {logName} (level: {level} com a query: {queryString}");
                    var eventLogQuery = new EventLogQuery(logName, PathType.LogName, queryString);
                    var logReader = new EventLogReader(eventLogQuery);

                    // The order of these paths fixes the indexes read below: 0 is the record
                    // number, 1 the creation time and 2 the provider name.
                    var propertySelector = new[]
                    {
                        "Event/System/EventRecordID", /*ID do Evento*/
                        "Event/System/TimeCreated/@SystemTime",/*Hora que ocorreu*/
                        "Event/System/Provider/@Name"/*Nome do Provedor que gerou o evento*/
                    };
                    var logPropertySelector = new EventLogPropertySelector(propertySelector);

                    for (EventRecord record = logReader.ReadEvent(); record != null; record = logReader.ReadEvent())
                    {
                        var properties = ((EventLogRecord)record).GetPropertyValues(logPropertySelector);
                        // Id comes from the record number and Data holds the creation time as
                        // yyyyMMddHHmmss text; RecordId is not set here and Enviado starts as
                        // false.
                        eventInfoList.Add(new EventLogInfo
                        {
                            Id = Convert.ToInt32(properties[0].ToString()),
                            Data = Convert.ToDateTime(properties[1]).ToString("yyyyMMddHHmmss"),
                            Source = properties[2].ToString(),
                            Mensagem = record.FormatDescription(),
                            Enviado = false
                        });


                    }
                }
                catch (Exception e)
                {
                    // Records read before the failure stay in the list, and the loop moves on to
                    // the next level.
                    _log.Error($"Erro ao consultar o log {logName} (level: {level}: {e.Message}", false);
                }
            }

            return eventInfoList.ToArray();
        }


    }
}
