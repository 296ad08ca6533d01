/*
 * Queues a silent installation request from a WebSocket event by building a SilentInstallEvent
 * from the event's operacao_winget_id and id_winget_ms values and adding it to the manager. It
 * returns a completed task at once, so the installation work happens wherever the manager
 * processes its queued events.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Application.SilentInstall;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers
{
    public class SilentInstallWebSocketHandler(ISilentInstallManager silentInstallManager) : IEventWebSocketHandler
    {
        private readonly ISilentInstallManager _silentInstallManager = silentInstallManager ?? throw new ArgumentNullException(nameof(silentInstallManager));

        public Task HandleAsync(EventoWebSocketDTO eventoWebSocketDTO)
        {
            this._silentInstallManager.AddEvent(new SilentInstallEvent(eventoWebSocketDTO.operacao_winget_id, eventoWebSocketDTO.id_winget_ms));
            return Task.CompletedTask;
        }
    }
}
