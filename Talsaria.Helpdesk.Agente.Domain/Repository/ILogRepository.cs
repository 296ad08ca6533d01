using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of log entries with only the generic operations.
/// </summary>
public interface ILogRepository : IRepository<Log>
{
}
