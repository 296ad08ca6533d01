using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of monitoring steps with only the generic operations.
/// </summary>
public interface IPassoMonitoramentoRepository : IRepository<PassoMonitoramento>
{
}
