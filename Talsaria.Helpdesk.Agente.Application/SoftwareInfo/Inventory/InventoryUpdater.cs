using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareInfo.Inventory
{
    /// <summary>
    /// Reads the inventory once, saves its parts in the local database and sends it to the server
    /// when it differs from the one saved before.
    /// </summary>
    public class InventoryUpdater : IInventoryUpdater
    {
        private readonly IInventoryCreator _inventoryCreator;
        private readonly IInventoryDatabaseUpdater _inventoryDatabaseUpdater;
        private readonly IInventoryServerUpdater _inventoryServerUpdater;
        private readonly IRequestExistingInventory _requestExistingInventory;
        private readonly IMapper _mapper;

        public InventoryUpdater(IInventoryCreator inventoryCreator,
                                IInventoryDatabaseUpdater inventoryDatabaseUpdater,
                                IInventoryServerUpdater inventoryServerUpdater,
                                IRequestExistingInventory requestExistingInventory,
                                IMapper mapper)
        {
            ArgumentNullException.ThrowIfNull(inventoryCreator);
            ArgumentNullException.ThrowIfNull(inventoryDatabaseUpdater);
            ArgumentNullException.ThrowIfNull(inventoryServerUpdater);
            ArgumentNullException.ThrowIfNull(requestExistingInventory);
            ArgumentNullException.ThrowIfNull(mapper);

            _inventoryCreator = inventoryCreator;
            _inventoryDatabaseUpdater = inventoryDatabaseUpdater;
            _inventoryServerUpdater = inventoryServerUpdater;
            _requestExistingInventory = requestExistingInventory;
            _mapper = mapper;
        }

        /// <summary>
        /// Errors reach the caller. The server is sent the inventory before it is saved, so a
        /// failed send leaves the old one stored and the next run sends again.
        /// </summary>
        public async Task UpdateInventoryAsync()
        {
            var inventoryDTO = await _inventoryCreator.GetInventoryAsync();
            var inventory = _mapper.Map<InformacoesDispositivo>(inventoryDTO);
            var existingInventory = await _requestExistingInventory.GetExistingInventoryAsync();

            await _inventoryDatabaseUpdater.UpdateDeviceAsync(await _inventoryCreator.GetDeviceAsync());
            await _inventoryDatabaseUpdater.UpdateSystemAsync(await _inventoryCreator.GetSystemAsync());
            await _inventoryDatabaseUpdater.UpdateVideoCardsAsync(_mapper.Map<IEnumerable<PlacaDeVideo>>(inventoryDTO.PlacasDeVideo));
            await _inventoryDatabaseUpdater.UpdateNetworkInterfacesAsync(_mapper.Map<IEnumerable<ConexaoRede>>(inventoryDTO.Redes));
            await _inventoryDatabaseUpdater.UpdateMemorySlotsAsync(_mapper.Map<IEnumerable<DispositivoMemoria>>(inventoryDTO.SlotsMemoria));

            // The stored row keeps its id when updated, so the two are compared under that id.
            if (existingInventory is not null)
            {
                inventory.Id = existingInventory.Id;

                if (inventory.Equals(existingInventory))
                    return;
            }

            await _inventoryServerUpdater.SendInventoryToServerAsync(inventoryDTO);

            await _inventoryDatabaseUpdater.UpdateInventoryAsync(inventory);
        }
    }
}
