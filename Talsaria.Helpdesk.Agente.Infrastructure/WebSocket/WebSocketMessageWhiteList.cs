/*
 * Holds exact message strings; ShouldIgnore is true when a message is ordinally equal to any added
 * entry, and duplicate entries are kept.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;

namespace Talsaria.Helpdesk.Agente.Infrastructure.WebSocket;

public class WebSocketMessageWhiteList : IWebSocketMessageWhiteList
{
    private readonly List<string> _list = new List<string>();
    public void AddMessage(string message) => _list.Add(message);
    public bool ShouldIgnore(string message) => _list.Any(x => x.Equals(message));
}
