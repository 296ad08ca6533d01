namespace Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket
{
    /// <summary>
    /// Creates the WebSocket client that suits the operating system.
    /// </summary>
    public interface IWebSocketFactory
    {
        IEventWebSocketClient CreateOSWebSocket();
    }
}
