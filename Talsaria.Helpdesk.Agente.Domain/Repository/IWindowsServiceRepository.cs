using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of monitored services with only the generic operations.
/// </summary>
public interface IWindowsServiceRepository : IRepository<WindowsService>
{
}
