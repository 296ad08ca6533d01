using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the stored list of Windows services.
    /// </summary>
    public interface IWindowsServiceService : IGenericAddReadRemoveService<WindowsService>
    {
    }
}
