using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of personalization with only the generic operations.
/// </summary>
public interface IPersonalizacaoRepository : IRepository<Personalizacao>
{
}
