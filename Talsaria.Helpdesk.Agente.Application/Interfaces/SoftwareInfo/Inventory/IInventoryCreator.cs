/*
 * Assembles device inventory: the full InformacoesDispositivoDTO asynchronously, plus the Sistema
 * and Dispositivo entities on their own through ValueTask methods.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory
{
    public interface IInventoryCreator
    {
        Task<InformacoesDispositivoDTO> GetInventoryAsync();
        ValueTask<Sistema> GetSystemAsync();
        ValueTask<Dispositivo> GetDeviceAsync();
    }
}
