/*
 * Declares an async PersonalizacaoResponseDTO read and an async fetch of raw bytes for a url.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IPersonalizationAPI
    {
        Task<PersonalizacaoResponseDTO> GetPersonalizationAsync();
        Task<byte[]> GetBinaryAsync(string url);
    }
}
