/*
 * Asynchronously fetches an existing InformacoesDispositivo inventory.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory
{
    public interface IRequestExistingInventory
    {
        Task<InformacoesDispositivo> GetExistingInventoryAsync();
    }
}
