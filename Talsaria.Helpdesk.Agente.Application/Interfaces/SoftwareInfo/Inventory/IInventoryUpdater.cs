/*
 * Runs one asynchronous inventory update, with no inputs and no result.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory
{
    public interface IInventoryUpdater
    {
        Task UpdateInventoryAsync();
    }
}
