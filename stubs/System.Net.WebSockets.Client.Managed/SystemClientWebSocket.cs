// Replacement of SystemClientWebSocket from the package System.Net.WebSockets.Client.Managed (not
// served), with the members that 015 WebSocket/EventWebSocketClient.cs calls. The package picks a
// managed client on systems without a native WebSocket stack; this replacement hands on to the
// framework's ClientWebSocket.

using System.Threading;
using System.Threading.Tasks;

namespace System.Net.WebSockets
{
    public static class SystemClientWebSocket
    {
        public static WebSocket CreateClientWebSocket()
        {
            return new ClientWebSocket();
        }

        public static Task ConnectAsync(WebSocket clientWebSocket, Uri uri, CancellationToken cancellationToken)
        {
            return ((ClientWebSocket)clientWebSocket).ConnectAsync(uri, cancellationToken);
        }
    }
}
