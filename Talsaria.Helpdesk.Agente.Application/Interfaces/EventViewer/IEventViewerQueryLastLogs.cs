/*
 * Declares a Windows-only async read that returns an EventLogInfo array for one log name between a
 * start and an end DateTime.
 */
using Talsaria.Helpdesk.Agente.Domain.EventViewer;
using System;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer
{
    [SupportedOSPlatform("Windows")]
    public interface IEventViewerQueryLastLogs
    {
        ValueTask<EventLogInfo[]> GetLogs(string logName, DateTime startDate, DateTime endDate);
    }
}
