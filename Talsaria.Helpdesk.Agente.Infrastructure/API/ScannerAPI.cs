/*
 * Reports network scan work to the server. VerifyNetworkScanAsync looks up a scan for an IP, and
 * the other methods send scanned devices, progress updates and completion for a scan id. Each call
 * wraps its arguments in an anonymous object, so the parameter names become the JSON keys.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;
using System.Net.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

[ExcludeFromCodeCoverage]
public class ScannerAPI : TalsariaHttpClient, IScannerAPI
{
    public ScannerAPI(HttpClient httpClient) : base(httpClient)
    {
    }

    public async Task<BuscarEscaneamentoResponseDTO> VerifyNetworkScanAsync(string ip)
    {
        return await PostJsonAsync<BuscarEscaneamentoResponseDTO>("api/scanner/buscar/escaneamento", new { ip });
    }

    public async Task FinishScanAsync(int scanId)
    {
        await PostJsonAsync("api/scanner/finalizar", new { scanId });
    }

    public async Task CreateScannedDevicesAsync(IEnumerable<DispositivoEscaneadoDTO> devicesList)
    {
        // The list is nested under a devicesList key instead of being sent as a bare array.
        await PostJsonAsync("api/dispositivos/escaneados", new { devicesList });
    }

    public async Task SendProgressAsync(int scanId, int progress, TimeSpan estimatedTime)
    {
        // The BaseResponseDTO returned by the PUT is discarded, so callers get no result from a
        // progress update.
        await PutJsonAsync<BaseResponseDTO>("api/scanner/progresso", new { scanId, progress, estimatedTime });
    }
}
