using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the PlacaDeVideo entity.
    /// </summary>
    public interface IPlacaDeVideoService : IGenericAddReadRemoveService<PlacaDeVideo>
    {
    }
}
