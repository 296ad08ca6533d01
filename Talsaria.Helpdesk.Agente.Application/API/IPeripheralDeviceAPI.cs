/*
 * Declares add and remove of one PerifericoDispositivoDTO and a parameterless RemoveAllDevices;
 * all three return Task although none is named Async.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IPeripheralDeviceAPI
    {
        Task AddPeripheralDevice(PerifericoDispositivoDTO dto);
        Task RemovePeripheralDevice(PerifericoDispositivoDTO dto);
        Task RemoveAllDevices();
    }
}
