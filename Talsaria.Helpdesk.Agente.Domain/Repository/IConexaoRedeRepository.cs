using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of network links with only the generic operations.
/// </summary>
public interface IConexaoRedeRepository : IRepository<ConexaoRede>
{
}
