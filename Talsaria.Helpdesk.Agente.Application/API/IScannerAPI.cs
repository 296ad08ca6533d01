/*
 * Declares the asynchronous scan contract: a lookup by ip, an upload of scanned devices, progress
 * reports with an estimated TimeSpan, and finishing a scan by its int id.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IScannerAPI
    {
        Task<BuscarEscaneamentoResponseDTO> VerifyNetworkScanAsync(string ip);
        Task FinishScanAsync(int scanId);
        Task CreateScannedDevicesAsync(IEnumerable<DispositivoEscaneadoDTO> devicesList);
        Task SendProgressAsync(int scanId, int progress, TimeSpan estimatedTime);
    }
}
