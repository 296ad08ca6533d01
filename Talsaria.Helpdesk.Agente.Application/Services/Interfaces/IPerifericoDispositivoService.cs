using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the PerifericoDispositivo entity.
    /// </summary>
    public interface IPerifericoDispositivoService : IGenericAddReadRemoveService<PerifericoDispositivo>
    {
    }
}
