/*
 * Writes an inventory to the data services, either as single records or as collections reconciled
 * against what is already stored. The device, the system and the full inventory go straight to
 * their service's AddOrUpdateAsync. Video cards and network connections go through
 * UpdateDataAsync, which diffs the stored set against the new one and adds or removes only the
 * differences. Memory slots are replaced wholesale. The collection methods return the sum of the
 * integer results of their service calls.
 */
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Domain.Comparers;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Http;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareInfo.Inventory
{
    public class InventoryDatabaseUpdater : IInventoryDatabaseUpdater
    {
        private readonly IInformacoesDispositivoService _informacoesDispositivoService;
        private readonly IDispositivoService _dispositivoService;
        private readonly IPlacaDeVideoService _placaDeVideoService;
        private readonly IConexaoRedeService _conexaoRedeService;
        private readonly ISistemaService _sistemaService;
        private readonly IDispositivoMemoriaService _dispositivoMemoriaService;

        public InventoryDatabaseUpdater(IInformacoesDispositivoService informacoesDispositivoService,
                                        IDispositivoService dispositivoService,
                                        IPlacaDeVideoService placaDeVideoService,
                                        IConexaoRedeService conexaoRedeService,
                                        IDispositivoMemoriaService dispositivoMemoriaService,
                                        ISistemaService sistemaService)
        {
            ArgumentNullException.ThrowIfNull(informacoesDispositivoService);
            ArgumentNullException.ThrowIfNull(dispositivoService);
            ArgumentNullException.ThrowIfNull(placaDeVideoService);
            ArgumentNullException.ThrowIfNull(conexaoRedeService);
            ArgumentNullException.ThrowIfNull(dispositivoMemoriaService);
            ArgumentNullException.ThrowIfNull(sistemaService);

            _informacoesDispositivoService = informacoesDispositivoService;
            _dispositivoService = dispositivoService;
            _placaDeVideoService = placaDeVideoService;
            _conexaoRedeService = conexaoRedeService;
            _dispositivoMemoriaService = dispositivoMemoriaService;
            _sistemaService = sistemaService;
        }

        /// <summary>
        /// Returns whatever count AddOrUpdateAsync reports. The device and system updates below
        /// follow the same pattern.
        /// </summary>
        public async Task<int> UpdateInventoryAsync(InformacoesDispositivo inventario)
        {
            return await _informacoesDispositivoService.AddOrUpdateAsync(inventario);
        }

        public async Task<int> UpdateDeviceAsync(Dispositivo dispositivo)
        {
            return await _dispositivoService.AddOrUpdateAsync(dispositivo);
        }

        public async Task<int> UpdateSystemAsync(Sistema sistema)
        {
            return await _sistemaService.AddOrUpdateAsync(sistema);
        }

        /// <summary>
        /// When no comparer is supplied, PlacaDeVideoEqualityComparer decides which cards count as
        /// unchanged. A card that is gone is removed through a predicate that compares Nome,
        /// IdInstanciaDispositivo and IdDispositivo.
        /// </summary>
        public async Task<int> UpdateVideoCardsAsync(IEnumerable<PlacaDeVideo> updated, IEqualityComparer<PlacaDeVideo> comparer = null)
        {
            comparer ??= new PlacaDeVideoEqualityComparer();

            Func<PlacaDeVideo, Func<PlacaDeVideo, bool>> removeFilter = x => (y) => (y.Nome == x.Nome)
                                           && (y.IdInstanciaDispositivo == x.IdInstanciaDispositivo)
                                           && (y.IdDispositivo == x.IdDispositivo);

            return await UpdateDataAsync<PlacaDeVideo>(updated, _placaDeVideoService, removeFilter, comparer);
        }

        public async Task<int> UpdateNetworkInterfacesAsync(IEnumerable<ConexaoRede> updated, IEqualityComparer<ConexaoRede> comparer = null)
        {
            comparer ??= new ConexaoRedeEqualityComparer();

            // Stored connections are removed by name alone: the predicate matches any row whose
            // Nome equals that of the connection that disappeared.
            Func<ConexaoRede, Func<ConexaoRede, bool>> removeFilter = x => y => (y.Nome == x.Nome);

            return await UpdateDataAsync<ConexaoRede>(updated, _conexaoRedeService, removeFilter, comparer);
        }

        /// <summary>
        /// Unlike the diff-based updates, this removes every stored slot and then adds each
        /// incoming one, and the result counts both. With three stored and two new slots, five
        /// service calls run.
        /// </summary>
        public async Task<int> UpdateMemorySlotsAsync(IEnumerable<DispositivoMemoria> updated, IEqualityComparer<DispositivoMemoria> comparer = null)
        {
            int result = 0;

            IEnumerable<DispositivoMemoria> servicedData = await _dispositivoMemoriaService.GetAllAsync(false);

            foreach (var item in servicedData)
            {
                result += await _dispositivoMemoriaService.RemoveAsync(item);
            }

            foreach (var item in updated)
            {
                result += await _dispositivoMemoriaService.AddAsync(item);
            }

            return result;
        }

        /// <summary>
        /// Computes two set differences with the comparer. The added list holds incoming items not
        /// already stored, and the removed list holds stored items no longer present.
        /// Enumerable.Except also drops duplicates, so each distinct item is added at most once.
        /// For example, stored {A, B} and incoming {B, C} give added {C} and removed {A}, so one
        /// AddAsync and one RemoveAsync run and their results are summed.
        /// </summary>
        private async Task<int> UpdateDataAsync<T>(IEnumerable<T> updated, IGenericAddReadRemoveService<T> service, Func<T, Func<T, bool>> removeFilter, IEqualityComparer<T> comparer = null)
            where T : BaseEntity<T>
        {
            int result = 0;
            IEnumerable<T> servicedData = await service.GetAllAsync(false);
            // ToList fixes both differences before any add or remove runs, so changes made by the
            // loops cannot alter which items are processed.
            List<T> added = updated.Except(servicedData, comparer).ToList();
            List<T> removed = servicedData.Except(updated, comparer).ToList();

            foreach (var x in added)
            {
                result += await service.AddAsync(x);
            }

            foreach (var x in removed)
            {
                // Removal passes the predicate built by removeFilter rather than the entity
                // itself, so the fields that predicate compares decide what matches.
                result += await service.RemoveAsync(removeFilter(x));
            }

            return result;
        }
    }
}
