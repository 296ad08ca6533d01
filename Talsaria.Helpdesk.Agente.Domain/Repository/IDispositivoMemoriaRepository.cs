using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of memory modules with only the generic operations.
/// </summary>
public interface IDispositivoMemoriaRepository : IRepository<DispositivoMemoria>
{
}
