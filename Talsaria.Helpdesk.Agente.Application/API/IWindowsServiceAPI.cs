/*
 * Declares async handling of WindowsServiceDTO records: a batch add, a batch remove, and a
 * parameterless call that removes all of them.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IWindowsServiceAPI
    {
        Task RemoveAllWindowsServicesAsync();
        Task AddWindowsServicesAsync(IEnumerable<WindowsServiceDTO> services);
        Task RemoveWindowsServicesAsync(IEnumerable<WindowsServiceDTO> services);
    }
}
