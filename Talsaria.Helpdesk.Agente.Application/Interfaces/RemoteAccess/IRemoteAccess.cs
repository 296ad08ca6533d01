/*
 * Handles an AcessoRemoto session: adds a client for a device, optionally asking permission, tries
 * to accept the session, or rejects it.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess
{
    public interface IRemoteAccess
    {
        Task AddClientWithPermission(AcessoRemoto session, int deviceId, bool requestPermission);
        Task TryAcceptSessionAsync(AcessoRemoto session, int deviceId);
        Task RejectSession(AcessoRemoto session);
    }
}
