/*
 * Dispatches WebSocket events to the handlers registered for the event type, keeping a list per
 * TipoEvento so several handlers can share one type. Handlers run one after another in
 * registration order, and each is awaited before the next starts. NotifyToStop passes the stop
 * notice to every handler in every list.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Enums;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket;

public class BaseWebSocketCommandProcessor : IWebSocketProcessor
{
    private readonly Dictionary<TipoEvento, List<IEventWebSocketHandler>> _handlers;
    private readonly ILogger<BaseWebSocketCommandProcessor> _logger;

    public BaseWebSocketCommandProcessor(ILogger<BaseWebSocketCommandProcessor> logger)
    {
        ArgumentNullException.ThrowIfNull(logger);
        this._logger = logger;
        this._handlers = new Dictionary<TipoEvento, List<IEventWebSocketHandler>>();
    }

    public void AddHandler(TipoEvento type, IEventWebSocketHandler handler)
    {
        // The list is created on first registration for a type; adding the same handler twice puts
        // it in the list twice, so it runs twice per event.
        if (!this._handlers.ContainsKey(type))
        {
            this._handlers.Add(type, new List<IEventWebSocketHandler>());
        }
        this._handlers[type].Add(handler);
    }

    public bool RemoveHandler(TipoEvento type, IEventWebSocketHandler handler)
    {
        var success = false;
        if (this._handlers.ContainsKey(type))
        {
            // Removes only the first matching entry; an emptied list stays in the dictionary, so a
            // later event of that type finds the key and runs no handlers without logging.
            success = this._handlers[type].Remove(handler);
        }
        return success;
    }

    public async Task ProcessAsync(TipoEvento type, EventoWebSocketDTO eventWebSocket)
    {
        if (this._handlers.ContainsKey(type))
        {
            foreach (var handler in this._handlers[type])
            {
                // An exception from one handler ends the loop, so later handlers for that event
                // are skipped and the exception reaches the caller.
                await handler.HandleAsync(eventWebSocket);
            }
        }
        else
        {
            this._logger.LogInformation(Resources.MSG_WEBSOCKET_NO_HANDLERS, type);
        }
    }

    public void NotifyToStop()
    {
        foreach (var handlers in this._handlers.Values)
        {
            foreach (var handler in handlers)
            {
                handler.NotifyToStop();
            }
        }
    }
}
