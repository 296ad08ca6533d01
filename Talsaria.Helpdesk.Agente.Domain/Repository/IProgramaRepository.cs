using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of installed programs with only the generic operations.
/// </summary>
public interface IProgramaRepository : IRepository<Programa>
{
}
