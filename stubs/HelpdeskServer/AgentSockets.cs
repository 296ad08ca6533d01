// Stand-in of the helpdesk server: the agents' event sockets. Each open socket gets "ping" every few
// seconds and the events posted to /test/events; what an agent sends on it is kept with the method
// "WS".
using System.Collections.Concurrent;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json.Nodes;
using HelpdeskServer.Store;

namespace HelpdeskServer;

public class AgentSockets
{
    private readonly ConcurrentDictionary<Guid, AgentSocket> _sockets = new ConcurrentDictionary<Guid, AgentSocket>();
    private readonly ReceivedStore _received;
    private readonly IHostApplicationLifetime _lifetime;
    private readonly TimeSpan _pingInterval;

    public AgentSockets(ReceivedStore received, IHostApplicationLifetime lifetime, TimeSpan pingInterval)
    {
        _received = received;
        _lifetime = lifetime;
        _pingInterval = pingInterval;
    }

    /// <summary>
    /// Serves one socket until the agent closes it or the server stops. The device token is taken
    /// from the "Token" header or the "token" query value, if the agent sends one.
    /// </summary>
    public async Task AcceptAsync(HttpContext context)
    {
        var token = context.Request.Headers["Token"].ToString();
        if (string.IsNullOrEmpty(token)) token = context.Request.Query["token"].ToString();
        var path = Paths.Normalize(context.Request.Path);

        using var webSocket = await context.WebSockets.AcceptWebSocketAsync();
        var socket = new AgentSocket(webSocket, path + context.Request.QueryString.Value, token);
        var id = Guid.NewGuid();
        _sockets[id] = socket;

        using var stop = CancellationTokenSource.CreateLinkedTokenSource(context.RequestAborted, _lifetime.ApplicationStopping);
        var pinging = PingAsync(socket, stop.Token);
        // When the server stops, the socket is closed with a close frame, so the agent sees a
        // normal disconnection; the receive loop then ends on the agent's answer.
        using var closing = _lifetime.ApplicationStopping.Register(() => _ = socket.CloseAsync());
        try
        {
            var buffer = new byte[8192];
            while (webSocket.State == WebSocketState.Open)
            {
                using var message = new MemoryStream();
                WebSocketReceiveResult result;
                do
                {
                    result = await webSocket.ReceiveAsync(buffer, context.RequestAborted);
                    message.Write(buffer, 0, result.Count);
                }
                while (!result.EndOfMessage && result.MessageType != WebSocketMessageType.Close);

                if (result.MessageType == WebSocketMessageType.Close)
                {
                    if (webSocket.State == WebSocketState.CloseReceived)
                    {
                        await webSocket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
                    }
                    break;
                }

                var text = Encoding.UTF8.GetString(message.ToArray());
                var body = result.MessageType == WebSocketMessageType.Text ? J.Parse(text) : null;
                _received.Add(new ReceivedEntry
                {
                    Method = "WS",
                    Route = path,
                    Token = token,
                    Body = body,
                    Text = body == null ? (result.MessageType == WebSocketMessageType.Text ? text : Convert.ToBase64String(message.ToArray())) : null
                });
            }
        }
        catch (OperationCanceledException)
        {
        }
        catch (WebSocketException)
        {
        }
        finally
        {
            _sockets.TryRemove(id, out _);
            stop.Cancel();
            await pinging;
        }
    }

    /// <summary>
    /// Sends the text to the open sockets (only those of the token, when one is given) and returns
    /// how many got it.
    /// </summary>
    public async Task<int> SendAsync(string text, string token)
    {
        var sent = 0;
        foreach (var socket in _sockets.Values.Where(s => string.IsNullOrEmpty(token) || s.IsFor(token)))
        {
            if (await socket.SendAsync(text, CancellationToken.None)) sent++;
        }
        return sent;
    }

    public IEnumerable<JsonObject> Describe() => _sockets.Values.Select(s => new JsonObject
    {
        ["path"] = s.Path,
        ["token"] = s.Token,
        ["connected_at"] = s.ConnectedAt.ToString("o")
    });

    private async Task PingAsync(AgentSocket socket, CancellationToken cancellationToken)
    {
        try
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                await Task.Delay(_pingInterval, cancellationToken);
                await socket.SendAsync("ping", cancellationToken);
            }
        }
        catch (OperationCanceledException)
        {
        }
    }

    private class AgentSocket
    {
        private readonly WebSocket _webSocket;
        private readonly SemaphoreSlim _sending = new SemaphoreSlim(1, 1);

        public AgentSocket(WebSocket webSocket, string path, string token)
        {
            _webSocket = webSocket;
            Path = path;
            Token = token;
        }

        public string Path { get; }
        public string Token { get; }
        public DateTime ConnectedAt { get; } = DateTime.Now;

        /// <summary>The token may also sit in the socket's path or query.</summary>
        public bool IsFor(string token) => Token == token || Path.Contains(token, StringComparison.Ordinal);

        public async Task CloseAsync()
        {
            await _sending.WaitAsync();
            try
            {
                if (_webSocket.State == WebSocketState.Open)
                {
                    await _webSocket.CloseOutputAsync(WebSocketCloseStatus.EndpointUnavailable, "Server stopping", CancellationToken.None);
                }
            }
            catch (Exception e) when (e is WebSocketException or ObjectDisposedException)
            {
            }
            finally
            {
                _sending.Release();
            }
        }

        /// <summary>One message at a time; false when the socket is no longer open.</summary>
        public async Task<bool> SendAsync(string text, CancellationToken cancellationToken)
        {
            await _sending.WaitAsync(cancellationToken);
            try
            {
                if (_webSocket.State != WebSocketState.Open) return false;
                await _webSocket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, cancellationToken);
                return true;
            }
            catch (WebSocketException)
            {
                return false;
            }
            finally
            {
                _sending.Release();
            }
        }
    }
}
