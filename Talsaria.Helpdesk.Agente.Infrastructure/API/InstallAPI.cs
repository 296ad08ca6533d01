/*
 * Requests installation tokens from the server through two RequestTokenAsync overloads. They
 * differ in endpoint and body shape, and each returns the deserialized InstalacaoResponseDTO.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;
using System.Net.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

[ExcludeFromCodeCoverage]
public class InstallAPI : TalsariaHttpClient, IInstallAPI
{
    public InstallAPI(HttpClient httpClient) : base(httpClient)
    {
    }

    /// <summary>
    /// Posts the TokenRequestDTO itself as the JSON body.
    /// </summary>
    public async Task<InstalacaoResponseDTO> RequestTokenAsync(TokenRequestDTO request)
    {
        return await PostJsonAsync<InstalacaoResponseDTO>("api/Install/token", request);
    }

    public async Task<InstalacaoResponseDTO> RequestTokenAsync(DispositivoInstalacaoDTO request)
    {
        // Wraps the device DTO in an anonymous object, so the device endpoint receives the body {
        // "data": ... } instead of the bare DTO.
        var data = new
        {
            data = request
        };

        return await PostJsonAsync<InstalacaoResponseDTO>("api/Install/dispositivo/token", data);
    }
}
