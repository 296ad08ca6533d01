/*
 * Declares one async call that sends a sequence of message strings and returns BaseResponseDTO.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface ISendLogAPI
    {
        Task<BaseResponseDTO> SendLog(IEnumerable<string> messages);
    }
}
