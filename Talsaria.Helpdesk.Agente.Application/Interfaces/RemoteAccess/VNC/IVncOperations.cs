/*
 * Asynchronously adds a client for an AcessoRemoto session and device id, reporting success as a
 * bool.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.VNC
{
    public interface IVncOperations
    {
        Task<bool> AdicionaClientAsync(AcessoRemoto sessao, int idDispositivo);
    }
}
