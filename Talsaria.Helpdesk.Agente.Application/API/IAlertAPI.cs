/*
 * Declares asynchronous alert operations: two configuration reads, a single-alert send and a bulk
 * resolve that both return BaseResponseDTO, and two SendListAsync overloads for AlertaDTO or
 * AlertaMultiploDTO sequences that return no result.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IAlertAPI
    {
        Task<ConfiguracaoMultiplosAlertasDTO> GetConfigurationAsync();
        Task<ConfiguracaoAlertaDiscoDTO> GetDiskConfigurationAsync();
        Task<BaseResponseDTO> ResolveMultiple(IEnumerable<AlertaDTO> list);
        Task<BaseResponseDTO> SendAlertAsync(AlertaDTO alert);
        Task SendListAsync(IEnumerable<AlertaDTO> list);
        Task SendListAsync(IEnumerable<AlertaMultiploDTO> list);
    }
}
