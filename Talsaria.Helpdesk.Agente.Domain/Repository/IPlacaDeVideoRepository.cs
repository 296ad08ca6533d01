using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of video cards with only the generic operations.
/// </summary>
public interface IPlacaDeVideoRepository : IRepository<PlacaDeVideo>
{
}
