using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of the device with only the generic operations.
/// </summary>
public interface IDispositivoRepository : IRepository<Dispositivo>
{
}
