/*
 * Declares the asynchronous device contract. It covers reads of device info and status, a full
 * inventory write and a partial one, and per-item add, remove and update calls for software and
 * storage units, each with a bulk remove-all. It also covers a download of a url to a path and
 * reports of silent install and upgrade results.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Microsoft.AspNetCore.JsonPatch;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IDeviceAPI
    {
        Task<InformacoesDispositivoResponseDTO> GetDeviceInfoAsync();
        Task<BaseResponseDTO> PutInventoryAsync(InformacoesDispositivoDTO inventoryDTO);
        /// <summary>
        /// The argument is an ASP.NET Core JsonPatch document, so it carries a list of patch
        /// operations rather than a whole InformacoesDispositivoDTO.
        /// </summary>
        Task<BaseResponseDTO> PatchInventoryAsync(IJsonPatchDocument patch);
        Task PostLastExecutionProcessAsync(IEnumerable<ProcessStartDTO> dto);
        Task RemoveAllSoftwaresAsync();
        Task<IEnumerable<ProgramaDTO>> GetAllSoftwaresAsync();
        Task AddSoftwareAsync(ProgramaDTO dto);
        Task RemoveSoftwareAsync(ProgramaDTO dto);
        Task UpdatePartialKeyAsync(ProgramaDTO dto);
        Task UpdateVersionAsync(ProgramaDTO dto);
        Task UpdateAvailableVersionAsync(ProgramaDTO dto);
        Task RemoveAllStorageUnitsAsync();
        Task AddStorageUnitAsync(UnidadeArmazenamentoDTO dto);
        Task RemoveStorageUnitAsync(UnidadeArmazenamentoDTO dto);
        Task<StatusDispositivoDTO> GetDeviceStatusAsync();
        Task DownloadFileAsync(string url, string path);
        Task InformSilentInstallResultAsync(string id, string output, int exitCode);
        Task InformSilentUpgradeResultAsync(string id, string output, int exitCode);
    }
}
