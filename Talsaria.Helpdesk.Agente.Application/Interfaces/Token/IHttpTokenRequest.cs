using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Token
{
    /// <summary>
    /// Exchanges a client token for a support token.
    /// </summary>
    public interface IHttpTokenRequest
    {
        /// <summary>
        /// Retorna o Token do Suporte para com base no token do cliente
        /// </summary>
        /// <param name="clientToken"></param>
        Task<string> RequestHttpTokenAsync(string clientToken);
    }
}
