/*
 * Asynchronously sends an InformacoesDispositivoDTO inventory to the server.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory
{
    public interface IInventoryServerUpdater
    {
        Task SendInventoryToServerAsync(InformacoesDispositivoDTO inventory);
    }
}
