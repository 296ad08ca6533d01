/*
 * Declares two RequestTokenAsync overloads, chosen at compile time by argument type, that both
 * return InstalacaoResponseDTO.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IInstallAPI
    {
        Task<InstalacaoResponseDTO> RequestTokenAsync(TokenRequestDTO request);
        Task<InstalacaoResponseDTO> RequestTokenAsync(DispositivoInstalacaoDTO request);
    }
}
