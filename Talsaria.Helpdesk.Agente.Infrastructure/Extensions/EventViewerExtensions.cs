/*
 * Formats an event record's property values as text: a resource header, then a blank line, then
 * each value on its own line, with null values as empty lines. A null record, or one with no
 * properties, gives an empty string.
 */
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.Versioning;
using System.Text;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Extensions
{
    [SupportedOSPlatform("Windows")]
    [ExcludeFromCodeCoverage]
    public static class EventViewerExtensions
    {
        public static string FormatProperties(this EventRecord record)
        {
            StringBuilder eventProperties = new();
            if (record is not null && record.Properties?.Count > 0)
            {
                eventProperties.AppendLine();
                record.Properties.Aggregate(eventProperties, (sb, p) => sb.AppendLine(p.Value?.ToString()));
                // The header is inserted at position 0 after appending, so it ends up before the
                // leading blank line.
                eventProperties.Insert(0, Resources.MSG_EVENTVIEWER_PROPERTIES);
            }
            return eventProperties.ToString();
        }
    }
}
