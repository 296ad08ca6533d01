/*
 * Sends the inventory to the server. The first send is a full PUT, and later sends are a JSON
 * Patch holding only the differences from the last inventory sent. The baseline lives in the
 * instance, so patching happens only when the same InventoryServerUpdater is reused between sends.
 */
using System;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Http;
using Microsoft.AspNetCore.JsonPatch;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareInfo.Inventory
{
    public class InventoryServerUpdater : IInventoryServerUpdater
    {
        private readonly IDeviceAPI _deviceAPI;
        private readonly IJsonPatcher _jsonPatcher;
        /// <summary>
        /// Stays null until the first send succeeds. It holds the caller's DTO reference itself, so
        /// changing that object afterwards changes the baseline for the next patch.
        /// </summary>
        private InformacoesDispositivoDTO? _lastInventorySent;
        public InventoryServerUpdater(IDeviceAPI deviceAPI, IJsonPatcher jsonPatcher)
        {
            ArgumentNullException.ThrowIfNull(deviceAPI);
            ArgumentNullException.ThrowIfNull(jsonPatcher);

            _deviceAPI = deviceAPI;

            _jsonPatcher = jsonPatcher;
        }

        public async Task SendInventoryToServerAsync(InformacoesDispositivoDTO inventoryDTO)
        {
            if (_lastInventorySent is null)
            {
                await _deviceAPI.PutInventoryAsync(inventoryDTO);
                // Set only after PutInventoryAsync returns, so a failed first send leaves it null
                // and the next call tries the full PUT again.
                _lastInventorySent = inventoryDTO;
            }
            else
            {
                JsonPatchDocument patch = _jsonPatcher.CreatePatch(_lastInventorySent, inventoryDTO);
                await _deviceAPI.PatchInventoryAsync(patch);
                // Likewise replaced only after the patch call returns, so a failure keeps the
                // older baseline for the next diff.
                _lastInventorySent = inventoryDTO;
            }
        }
    }
}
