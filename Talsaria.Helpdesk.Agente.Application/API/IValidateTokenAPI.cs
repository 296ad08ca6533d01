/*
 * Declares one async lookup that maps a token string to a client string.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IValidateTokenAPI
    {
        Task<string> GetClientByTokenAsync(string token);
    }
}
