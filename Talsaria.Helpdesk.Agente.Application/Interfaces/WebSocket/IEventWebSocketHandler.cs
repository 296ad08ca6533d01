/*
 * Defines asynchronous handling of one incoming web socket event DTO, plus an optional stop
 * notification.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket
{
    public interface IEventWebSocketHandler
    {
        Task HandleAsync(EventoWebSocketDTO eventoWebSocketDTO);

        /// <summary>
        /// The default body is empty, so implementers need not override it.
        /// </summary>
        [ExcludeFromCodeCoverage]
        void NotifyToStop()
        {
        }
    }
}
