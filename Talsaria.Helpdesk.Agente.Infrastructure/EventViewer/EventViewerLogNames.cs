/*
 * Lists the names of the machine's event logs from System.Diagnostics.EventLog.GetEventLogs, which
 * runs at call time; only the name projection is deferred.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.EventViewer
{
    [ExcludeFromCodeCoverage]
    [SupportedOSPlatform("Windows")]
    public class EventViewerLogNames : IEventViewerLogNames
    {
        public IEnumerable<string> GetLogNames()
        {
            return EventLog.GetEventLogs().Select(x => x.Log);
        }
    }
}
