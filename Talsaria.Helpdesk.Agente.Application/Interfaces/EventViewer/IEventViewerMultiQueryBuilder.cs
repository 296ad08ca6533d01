/*
 * Declares a Windows-only builder with fluent chaining. CreateDefaultQuery returns the builder,
 * and an indexer gives the EventQuery for an EventLevel. BuildQuery returns a string, with
 * clearJoin defaulting to false.
 */
using Talsaria.Helpdesk.Agente.Application.EventViewer;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer
{
    [SupportedOSPlatform("Windows")]
    public interface IEventViewerMultiQueryBuilder
    {
        IEventViewerMultiQueryBuilder CreateDefaultQuery();
        EventQuery this[EventLevel level] { get; }
        void ClearQuery();
        string BuildQuery(bool clearJoin = false);
        IEnumerable<EventLevel> GetLevels();
    }
}
