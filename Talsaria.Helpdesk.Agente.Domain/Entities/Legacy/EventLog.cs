/*
 * Event-log entry record. Its name matches System.Diagnostics.EventLog, so files importing both
 * must qualify it.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class EventLog
{
    public long? Id { get; set; }
    public long? RecordId { get; set; }
    public string Data { get; set; }
    public string Source { get; set; }
    public string Mensagem { get; set; }
    public long? IsEnviado { get; set; }
}
