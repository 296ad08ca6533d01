/*
 * Processes a WebSocket event DTO by its TipoEvento type, and accepts a notification to stop.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Enums;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket
{
    public interface IWebSocketProcessor
    {
        Task ProcessAsync(TipoEvento type, EventoWebSocketDTO eventWebSocket);
        void NotifyToStop();
    }
}
