using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of the agent configuration with only the generic operations.
/// </summary>
public interface IConfiguracaoRepository : IRepository<Configuracao>
{
}
