using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of storage units with only the generic operations.
/// </summary>
public interface IArmazenamentoRepository : IRepository<Armazenamento>
{
}
