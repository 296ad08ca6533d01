/*
 * Declares asynchronous remote-access calls. Accept, reject and configuration-failure posts are
 * keyed by an int session id and a token, and the attachment calls by a string id. There is also a
 * bool verification and a finish call keyed by session id.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IRemoteAccessAPI
    {
        Task<BaseResponseDTO> PostAcceptSessionAsync(int sessionId, string token);
        Task<BaseResponseDTO> PostRejectSessionAsync(int sessionId, string token);
        Task<BaseResponseDTO> PostConfigurationFailure(int sessionId, string token);
        Task<BaseResponseDTO> FinishAttachmentDownloadAsync(string id);
        Task<BaseResponseDTO> SendDownloadEmailAsync(string id);
        Task<bool> VerifyRemoteAccessAsync();
        Task<BaseResponseDTO> FinishSessionAsync(int idSessao);
    }
}
