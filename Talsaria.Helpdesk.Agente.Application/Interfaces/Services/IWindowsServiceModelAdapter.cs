/*
 * Asynchronously returns services as a sequence of WindowsServiceModel records, wrapped in a
 * ValueTask.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Services
{
    public interface IWindowsServiceModelAdapter
    {
        ValueTask<IEnumerable<WindowsServiceModel>> GetServicesAsync();
    }
}
