using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of scheduled tasks with only the generic operations.
/// </summary>
public interface ITarefaAgendadaRepository : IRepository<TarefaAgendada>
{
}
