using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of the operating system with only the generic operations.
/// </summary>
public interface ISistemaRepository : IRepository<Sistema>
{
}
