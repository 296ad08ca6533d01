/*
 * Contract for reading one event log's entries between a start date and an end date.
 */
using Talsaria.Helpdesk.Model;
using System;

namespace Talsaria.Helpdesk.Infraestrutura.EventViewer
{
    public interface IEventViewerQueryLastLogs
    {
        EventLogInfo[] GetLogs(string logName, DateTime startDate, DateTime endDate);
    }
}
