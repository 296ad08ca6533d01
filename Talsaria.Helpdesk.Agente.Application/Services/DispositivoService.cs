using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the Dispositivo entity, the single row of this device.
    /// </summary>
    public class DispositivoService : GetAddOrUpdateService<Dispositivo>, IDispositivoService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public DispositivoService(IDispositivoRepository repository) : base(repository)
        {
        }
    }
}
