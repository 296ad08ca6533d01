/*
 * Declares one asynchronous check, TestFirewall, whose outcome is a bool.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IFirewallAPI
    {
        Task<bool> TestFirewall();
    }
}
