using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the Log entity.
    /// </summary>
    public interface ILogService : IGenericAddReadRemoveService<Log>
    {
    }
}
