using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the Armazenamento entity.
    /// </summary>
    public class ArmazenamentoService : GenericAddReadRemoveService<Armazenamento>, IArmazenamentoService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public ArmazenamentoService(IArmazenamentoRepository repository) : base(repository)
        {
        }
    }
}
