/*
 * Asynchronously checks a token string and returns whether it is valid.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Token
{
    public interface ITokenValidator
    {
        Task<bool> ValidateTokenAsync(string token);
    }
}
