/*
 * Handles the agent's side of remote access sessions. It reports configuration failures, accepts
 * or rejects a session request, finishes attachment downloads, sends the download email, checks
 * whether remote access is enabled and finishes a session. Most calls go to apivnc/sessaoremota
 * endpoints and return a BaseResponseDTO. The enablement check instead reads a configuration DTO
 * and returns only its flag.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;
using System.Net.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

[ExcludeFromCodeCoverage]
public class RemoteAccessAPI : TalsariaHttpClient, IRemoteAccessAPI
{
    public RemoteAccessAPI(HttpClient httpClient) : base(httpClient)
    {
    }

    public async Task<BaseResponseDTO> PostConfigurationFailure(int sessionId, string token)
    {
        // The body keys are session_id and token, the same shape used by the accept/reject
        // payload.
        return await PostJsonAsync<BaseResponseDTO>("apivnc/sessaoremota/informar-falha-configuracao", new { session_id = sessionId, token });
    }

    public Task<BaseResponseDTO> PostAcceptSessionAsync(int sessionId, string token)
    {
        return SendAcceptOrReject(sessionId, token, true);
    }

    public Task<BaseResponseDTO> PostRejectSessionAsync(int sessionId, string token)
    {
        return SendAcceptOrReject(sessionId, token, false);
    }

    /// <summary>
    /// Accept and reject both go through this method, so they post the same body to one endpoint
    /// and differ only in the accepted flag. For example, rejecting session 42 sends { session_id:
    /// 42, token, accepted: false }.
    /// </summary>
    private async Task<BaseResponseDTO> SendAcceptOrReject(int sessionId, string token, bool accepted)
    {
        return await PostJsonAsync<BaseResponseDTO>("apivnc/sessaoremota/responde-solicitacao", new
        {
            session_id = sessionId,
            token,
            accepted
        });
    }

    public async Task<BaseResponseDTO> FinishAttachmentDownloadAsync(string id)
    {
        // An empty object is sent as the PUT body; the download id travels only in the path.
        return await PutJsonAsync<BaseResponseDTO>($"apivnc/sessaoremota/finalizar-download/{id}", new object());
    }

    public async Task<BaseResponseDTO> SendDownloadEmailAsync(string id)
    {
        return await PostJsonAsync<BaseResponseDTO>("apivnc/sessaoremota/enviar-email", new { id });
    }

    public async Task<bool> VerifyRemoteAccessAsync()
    {
        var uri = "api/configuracao/acesso-remoto/dispositivo";
        var response = await GetJsonAsync<ConfiguracaoAcessoRemotoDTO>(uri);

        // A null result from GetJsonAsync would throw NullReferenceException here. Otherwise the
        // flag is returned unchanged.
        return response.utiliza_acesso_remoto;
    }

    public async Task<BaseResponseDTO> FinishSessionAsync(int idSessao)
    {
        // Finishing a session is a GET with the id in the path, not a POST.
        return await GetJsonAsync<BaseResponseDTO>($"apivnc/sessaoremota/finaliza/{idSessao}");
    }
}
