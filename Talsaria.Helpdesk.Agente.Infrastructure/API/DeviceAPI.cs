/*
 * Gives the helpdesk agent typed calls to a device service over HTTP: each method pairs one
 * relative route with a verb helper inherited from TalsariaHttpClient, so base address,
 * serialization and error handling stay in the base class. The calls cover device info and status,
 * inventory replace or patch, installed-software records, storage units, file download and the
 * results of silent installs and upgrades. No state is held here beyond what the base class keeps,
 * and no method needs another to have run first.
 */
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;
using Microsoft.Extensions.Configuration;
using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.JsonPatch;
using System.IO.Abstractions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API {
    [ExcludeFromCodeCoverage]
    public class DeviceAPI : TalsariaHttpClient, IDeviceAPI {
        /// <summary>
        /// The configuration is only checked for null and is not kept; the client and file system
        /// go to the base class.
        /// </summary>
        public DeviceAPI(IConfiguration configuration, HttpClient client, IFileSystem fileSystem) : base(client, fileSystem) {
            ArgumentNullException.ThrowIfNull(configuration, nameof(configuration));
        }
        public async Task<InformacoesDispositivoResponseDTO?> GetDeviceInfoAsync() {
            return await GetJsonAsync<InformacoesDispositivoResponseDTO>("api/dispositivo/informacoes");
        }
        public async Task PostLastExecutionProcessAsync(IEnumerable<ProcessStartDTO> dto) {
            // The list is wrapped in an anonymous object, so the body is an object with a single
            // dto property holding the list rather than a bare array; the same wrapping applies to
            // the single-item posts below.
            await PostJsonAsync("api/processo/criar-lista", new {
                dto
            });
        }
        public async Task<BaseResponseDTO?> PutInventoryAsync(InformacoesDispositivoDTO inventoryDTO) {
            return await PutJsonAsync<BaseResponseDTO>("api/Dispositivo", inventoryDTO);
        }
        public async Task<BaseResponseDTO?> PatchInventoryAsync(IJsonPatchDocument patch) {
            return await PatchJsonAsync<BaseResponseDTO>("api/Dispositivo", patch);
        }
        public async Task<IEnumerable<ProgramaDTO>?> GetAllSoftwaresAsync() {
            return await GetJsonAsync<IEnumerable<ProgramaDTO>>("api/DispositivoProgramas");
        }
        public async Task AddSoftwareAsync(ProgramaDTO dto) {
            await PostJsonAsync("api/DispositivoProgramas/criar", new {
                dto
            });
        }
        public async Task RemoveSoftwareAsync(ProgramaDTO dto) {
            // Only the registry key and description are sent, as properties named after those DTO
            // members, and this removal goes out as a PUT rather than a DELETE.
            await PutJsonAsync("api/DispositivoProgramas/exclui", new {
                dto.chaveRegistro,
                dto.descricao
            });
        }
        public async Task RemoveAllSoftwaresAsync() {
            await DeleteAsync("api/DispositivoProgramas/lista");
        }

        public async Task UpdatePartialKeyAsync(ProgramaDTO dto) {
            await PutJsonAsync("api/DispositivoProgramas/chave-parcial", new {
                dto.chaveRegistro,
                dto.chave_parcial,
                dto.descricao
            });
        }
        public async Task UpdateVersionAsync(ProgramaDTO dto) {
            await PutJsonAsync("api/DispositivoProgramas/v2/versao", new {
                dto.chaveRegistro,
                dto.versao,
                dto.descricao
            });
        }
        public async Task UpdateAvailableVersionAsync(ProgramaDTO dto) {
            await PutJsonAsync("api/DispositivoProgramas/atualizar-versao-disponivel", new {
                dto.chaveRegistro,
                dto.id_winget_ms,
                dto.versao_disponivel
            });
        }

        public async Task RemoveAllStorageUnitsAsync() {
            await DeleteAsync("api/DispositivoDevices/lista");
        }
        public async Task AddStorageUnitAsync(UnidadeArmazenamentoDTO dto) {
            await PostJsonAsync("api/DispositivoDevices", new {
                dto
            });
        }
        public async Task RemoveStorageUnitAsync(UnidadeArmazenamentoDTO dto) {
            // Removing a storage unit is a POST that carries only the sid.
            await PostJsonAsync("api/DispositivoDevices/exclui", new {
                dto.sid
            });
        }
        public async Task<StatusDispositivoDTO?> GetDeviceStatusAsync() {
            return await GetJsonAsync<StatusDispositivoDTO>("api/dispositivo/status");
        }

        public async Task DownloadFileAsync(string url, string path) {
            // The url is placed into the route path after url= exactly as given, and the base
            // class writes the download to path.
            await base.DownloadFileAsync($"api/dispositivo/download/url={url}", path);
        }

        public async Task InformSilentInstallResultAsync(string id, string output, int exitCode) {
            await PostJsonAsync("api/DispositivoProgramas/instalacao-silenciosa-resultado", new {
                id,
                output,
                exitCode
            });
        }
        public async Task InformSilentUpgradeResultAsync(string id, string output, int exitCode) {
            // Upgrade results go out as a PUT, while install results go out as a POST; both send
            // the same id, output and exitCode fields.
            await PutJsonAsync("api/DispositivoProgramas/atualizar-versao-resultado", new {
                id,
                output,
                exitCode
            });
        }
    }
}
