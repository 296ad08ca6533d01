using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of event log entries with only the generic operations.
/// </summary>
public interface IEventLogRepository : IRepository<EventLog>
{
}
