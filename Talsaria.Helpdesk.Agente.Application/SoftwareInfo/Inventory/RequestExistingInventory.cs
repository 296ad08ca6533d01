using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareInfo.Inventory
{
    /// <summary>
    /// Reads the inventory last saved in the local database; null before the first one.
    /// </summary>
    public class RequestExistingInventory : IRequestExistingInventory
    {
        private readonly IInformacoesDispositivoService _informacoesDispositivoService;

        public RequestExistingInventory(IInformacoesDispositivoService informacoesDispositivoService)
        {
            ArgumentNullException.ThrowIfNull(informacoesDispositivoService);

            _informacoesDispositivoService = informacoesDispositivoService;
        }

        public async Task<InformacoesDispositivo> GetExistingInventoryAsync()
        {
            return await _informacoesDispositivoService.GetAsync(false);
        }
    }
}
