/*
 * Registers messages and reports whether an incoming message should be ignored.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket
{
    public interface IWebSocketMessageWhiteList
    {
        void AddMessage(string message);
        bool ShouldIgnore(string message);
    }
}
