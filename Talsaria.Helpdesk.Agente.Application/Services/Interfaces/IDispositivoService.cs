using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the Dispositivo entity.
    /// </summary>
    public interface IDispositivoService : IGetAddOrUpdateService<Dispositivo>
    {
    }
}
