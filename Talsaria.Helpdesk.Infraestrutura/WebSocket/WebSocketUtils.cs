/*
 * Picks the WebSocket client for the running system: Windows 8 or later gets EventWebSocketClient
 * with the logger, and anything else gets the websocket-sharp client, which receives no logger.
 */
using Talsaria.Helpdesk.Infraestrutura.Log;
using Talsaria.Helpdesk.Infraestrutura.Sistema;
 
namespace Talsaria.Helpdesk.Infraestrutura.WebSocket
{
    public static class WebSocketUtils
    {
        public static IEventWebSocketClient CriarWebSocketEspecificoSO(ILoggerWrapper logger)
        {
            if (Sistema.Sistema.IsMaiorIgualWin8())
            {
                return new EventWebSocketClient(logger);
            }
            else
            {
                return new WebSocketSharpClient();
            }
        }
    }
}
