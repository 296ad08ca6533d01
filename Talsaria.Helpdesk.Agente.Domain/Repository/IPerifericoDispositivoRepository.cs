using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of peripherals with only the generic operations.
/// </summary>
public interface IPerifericoDispositivoRepository : IRepository<PerifericoDispositivo>
{
}
