using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the DispositivoMemoria entity.
    /// </summary>
    public class DispositivoMemoriaService : GenericAddReadRemoveService<DispositivoMemoria>, IDispositivoMemoriaService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public DispositivoMemoriaService(IDispositivoMemoriaRepository repository) : base(repository)
        {
        }
    }
}
