using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the PlacaDeVideo.
    /// </summary>
    public class PlacaDeVideoService : GenericAddReadRemoveService<PlacaDeVideo>, IPlacaDeVideoService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public PlacaDeVideoService(IPlacaDeVideoRepository repository) : base(repository)
        {
        }
    }
}
