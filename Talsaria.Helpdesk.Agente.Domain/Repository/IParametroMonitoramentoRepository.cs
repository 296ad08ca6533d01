using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of monitoring parameters with only the generic operations.
/// </summary>
public interface IParametroMonitoramentoRepository : IRepository<ParametroMonitoramento>
{
}
