using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of monitoring settings with only the generic operations.
/// </summary>
public interface IConfiguracaoMonitoramentoRepository : IRepository<ConfiguracaoMonitoramento>
{
}
