using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of remote sessions with only the generic operations.
/// </summary>
public interface ISessaoRemotaRepository : IRepository<AcessoRemoto>
{
}
