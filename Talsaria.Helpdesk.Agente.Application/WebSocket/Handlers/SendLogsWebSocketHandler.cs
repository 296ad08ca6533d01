/*
 * Uploads the agent's logs when its WebSocket event arrives, by logging the action and delegating
 * to the send-logs facade. Nothing in the event is read. Exceptions from the facade are not caught
 * here, so they reach the dispatcher and stop later handlers for that event.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Application.Jobs.Facade;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers
{
    public class SendLogsWebSocketHandler(ISendLogsFacade sendLogsFacade, ILogger<SendLogsWebSocketHandler> logger) : IEventWebSocketHandler
    {
        private readonly ISendLogsFacade _sendLogsFacade = sendLogsFacade ?? throw new ArgumentNullException(nameof(sendLogsFacade));
        private readonly ILogger<SendLogsWebSocketHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

        public async Task HandleAsync(EventoWebSocketDTO eventoWebSocketDTO)
        {
            this._logger.LogInformation(Resources.MSG_SENDING_LOGS_TO_API);
            await this._sendLogsFacade.SendLogsAsync();
        }
    }
}
