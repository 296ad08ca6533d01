/*
 * Persists inventory, from the whole InformacoesDispositivo down to the device, the system, and
 * collections of video cards, network interfaces and memory slots, with each call returning an
 * int.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory
{
    public interface IInventoryDatabaseUpdater
    {
        Task<int> UpdateInventoryAsync(InformacoesDispositivo inventario);
        Task<int> UpdateDeviceAsync(Dispositivo dispositivo);

        Task<int> UpdateSystemAsync(Sistema sistema);

        /// <summary>
        /// The comparer is optional and defaults to null; passing one controls how entries of the
        /// collection are matched as equal.
        /// </summary>
        Task<int> UpdateVideoCardsAsync(IEnumerable<PlacaDeVideo> videoCardsEntity, IEqualityComparer<PlacaDeVideo> comparer = null);
        Task<int> UpdateNetworkInterfacesAsync(IEnumerable<ConexaoRede> networkInterfacesEntity, IEqualityComparer<ConexaoRede> comparer = null);
        Task<int> UpdateMemorySlotsAsync(IEnumerable<DispositivoMemoria> memorySlotsEntity, IEqualityComparer<DispositivoMemoria> comparer = null);
    }
}
