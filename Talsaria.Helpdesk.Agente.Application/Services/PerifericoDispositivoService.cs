using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the PerifericoDispositivo.
    /// </summary>
    public class PerifericoDispositivoService : GenericAddReadRemoveService<PerifericoDispositivo>, IPerifericoDispositivoService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public PerifericoDispositivoService(IPerifericoDispositivoRepository repository) : base(repository)
        {

        }
    }
}
