using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the DispositivoMemoria entity.
    /// </summary>
    public interface IDispositivoMemoriaService : IGenericAddReadRemoveService<DispositivoMemoria>
    {
    }
}
