namespace Talsaria.Helpdesk.Infraestrutura.WebSocket
{
    /// <summary>
    /// Local WebSocket server side: each accepted connection is a WebSocketClient that hands every
    /// message it reads to the callback.
    /// </summary>
    public class WebSocketServer
    {
        public delegate void MensagemRecebidaCallback(WebSocketClient cliente, string mensagem);
    }
}
