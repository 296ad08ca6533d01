using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the Armazenamento entity.
    /// </summary>
    public interface IArmazenamentoService : IGenericAddReadRemoveService<Armazenamento>
    {
    }
}
