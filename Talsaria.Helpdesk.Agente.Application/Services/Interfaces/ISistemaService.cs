using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the stored system details.
    /// </summary>
    public interface ISistemaService : IGetAddOrUpdateService<Sistema>
    {
    }
}
