/*
 * Declares one async bool check of session activity for a clientVnc value.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IVncAPI
    {
        Task<bool> IsSessionActiveAsync(string clientVnc);
    }
}
