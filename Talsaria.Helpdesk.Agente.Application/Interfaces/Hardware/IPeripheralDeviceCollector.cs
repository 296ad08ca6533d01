/*
 * Declares one async collection of PerifericoDispositivoModel entries, the same type that
 * IDeviceInfo.GetPeripheralsAsync returns.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware
{
    public interface IPeripheralDeviceCollector
    {
        Task<IEnumerable<PerifericoDispositivoModel>> GetPeripheralsAsync();
    }
}
