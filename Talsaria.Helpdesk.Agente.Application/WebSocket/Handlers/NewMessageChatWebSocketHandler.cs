using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers;

/// <summary>
/// A technician wrote in a chat with this device's user: the chat's link is opened in the user's
/// browser so the message is seen. An event without a link opens nothing.
/// </summary>
public class NewMessageChatWebSocketHandler(IBrowserLauncher browserLauncher, ILogger<NewMessageChatWebSocketHandler> logger) : IEventWebSocketHandler
{
    private readonly IBrowserLauncher _browserLauncher = browserLauncher ?? throw new ArgumentNullException(nameof(browserLauncher));
    private readonly ILogger<NewMessageChatWebSocketHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    public async Task HandleAsync(EventoWebSocketDTO eventoWebSocketDTO)
    {
        if (string.IsNullOrEmpty(eventoWebSocketDTO.link))
            return;

        _logger.LogInformation(Resources.MSG_LAUNCHING_BROWSER, eventoWebSocketDTO.link);
        // The launcher reports a browser that could not be started through its result; it is
        // only logged, since the chat stays open on the server.
        if (!await _browserLauncher.OpenUrlAsync(eventoWebSocketDTO.link))
            _logger.LogWarning(Resources.MSG_LAUNCHING_BROWSER_ERROR, eventoWebSocketDTO.link);
    }
}
