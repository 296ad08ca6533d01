using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers;

/// <summary>
/// The server's answer to a ping; receiving it is all there is to do, since any text keeps the
/// connection's timer from expiring.
/// </summary>
public class PongWebSocketHandler(ILogger<PongWebSocketHandler> logger) : IEventWebSocketHandler
{
    private readonly ILogger<PongWebSocketHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    public Task HandleAsync(EventoWebSocketDTO eventoWebSocketDTO)
    {
        _logger.LogInformation(Resources.MSG_RECEIVED_PONG);
        return Task.CompletedTask;
    }
}
