/*
 * Adapts the WebSocketSharp library to IEventWebSocketClient by wrapping a single WebSocketSharp
 * socket. The socket's open, close, message and error callbacks are forwarded as this class's
 * events, and its ready state is mapped onto System.Net.WebSockets.WebSocketState. ConnectAsync
 * replaces the socket when the current one is neither open nor connecting, detaching handlers from
 * the old socket before they are attached to the new one. Blocking library calls are pushed onto
 * the thread pool with Task.Run so callers can await them.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using System.Diagnostics.CodeAnalysis;
using System.Net.WebSockets;
using System.Runtime.Versioning;
using System.Text;

namespace Talsaria.Helpdesk.Agente.Infrastructure.WebSocket;

[ExcludeFromCodeCoverage]
public class WebSocketSharpClient : IEventWebSocketClient
{
    #region Properties

    /// <summary>
    /// Null until the first ConnectAsync; each reconnect swaps in a new instance.
    /// </summary>
    private WebSocketSharp.WebSocket? _ws;
    /// <summary>
    /// With no socket yet the client reports Closed.
    /// </summary>
    public WebSocketState State => ConvertState(_ws?.ReadyState ?? WebSocketSharp.WebSocketState.Closed);
    public uint ReceiveBufferSize { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

    public bool EnableTimerHeartBeat { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
    public int TimerInterval { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
    public string HeartBeatText { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

    #endregion

    #region Events

    public event EventHandler<string> ReceiveText;

    public event EventHandler<byte[]> ReceiveBinary;

    public event EventHandler<Exception> Error;

    public event EventHandler Connected;

    public event EventHandler Disconnected;

    #endregion

    #region Methods

    public async Task<WebSocketState> ConnectAsync(string uri)
    {
        // Only a missing socket or one that is closing or closed is rebuilt; an open or connecting
        // socket is left alone and its current state is returned.
        if (_ws is null || (_ws.ReadyState != WebSocketSharp.WebSocketState.Open && _ws.ReadyState != WebSocketSharp.WebSocketState.Connecting))
        {
            // Handlers come off the old socket before it is closed, so its close callback cannot
            // raise Disconnected for a socket that is being replaced.
            RemoveEvents();
            _ws?.CloseAsync();
            _ws = new WebSocketSharp.WebSocket(uri);
            SetEvents();

            // Connect blocks until the handshake ends, so it runs on the thread pool; the state
            // read afterwards shows whether the connection opened.
            await Task.Run(() =>
            {
                _ws.Connect();
            });
        }

        return ConvertState(_ws.ReadyState);
    }

    public async Task DisconnectAsync() 
    {
        // Only an open socket is closed; in any other state the call does nothing.
        if (_ws is not null && _ws.ReadyState == WebSocketSharp.WebSocketState.Open)
        {
            await Task.Run(() =>
            {
                // CloseAsync returns before the close handshake finishes, so Disconnected arrives
                // later through the OnClose callback, not when this task completes.
                _ws.CloseAsync(WebSocketSharp.CloseStatusCode.Normal, "Close response received");
            });
        }
    }

    private void _ws_OnClose(object? sender, WebSocketSharp.CloseEventArgs e)
    {
        RaiseDisconnectedEvent();
    }

    private void _ws_OnOpen(object? sender, EventArgs e)
    {
        RaiseConnectedEvent();
    }

    /// <summary>
    /// The raise methods are virtual so a subclass can intercept or replace each event.
    /// </summary>
    protected virtual void RaiseConnectedEvent()
    {
        Connected?.Invoke(this, EventArgs.Empty);
    }

    protected virtual void RaiseDisconnectedEvent()
    {
        Disconnected?.Invoke(this, EventArgs.Empty);
    }    

    private void ReceiveData(object sender, WebSocketSharp.MessageEventArgs e)
    {
        // Frames that are neither text nor binary, such as pings, are not forwarded.
        if (e.IsText)
        {
            OnReceiveText(e.Data);
        }
        else if (e.IsBinary)
        {
            OnReceiveBinary(e.RawData);
        }
    }

    protected virtual void OnReceiveText(string data)
    {
        ReceiveText?.Invoke(this, data);
    }
    protected virtual void OnReceiveBinary(byte[] data)
    {
        ReceiveBinary?.Invoke(this, data);
    }

    public async Task SendBinaryAsync(byte[] data)
    {
        if (data == null)
        {
            throw new ArgumentNullException(nameof(data));
        }
        // With no socket yet the data is silently not sent.
        if (_ws is not null)
        {
            await Task.Run(() =>
            {
                _ws.Send(data);
            });
        }        
    }

    public async Task SendTextAsync(string text, Encoding encoding)
    {
        // An empty string is rejected as well as null, both with ArgumentNullException.
        if(string.IsNullOrEmpty(text))
        {
            throw new ArgumentNullException(nameof(text));
        }
        if (encoding == null)
        {
            throw new ArgumentNullException(nameof(encoding));
        }
        _ = encoding.GetBytes(text);
        // With no socket yet the text is silently not sent.
        if(_ws is not null)
        {
            await Task.Run(() =>
            {
                _ws.Send(text);
            });
        }
    }

    /// <summary>
    /// The error is reported before the socket is closed; handlers stay attached, so that close
    /// then raises Disconnected through _ws_OnClose.
    /// </summary>
    private void OnError(object? sender, WebSocketSharp.ErrorEventArgs e)
    {
        RaiseError(e.Exception);

        _ws?.CloseAsync();
    }

    protected virtual void RaiseError(Exception exception)
    {
        Error?.Invoke(this, exception);
    }

    private void SetEvents()
    {
        // Detaching first keeps a handler from being attached twice if SetEvents runs again on the
        // same socket.
        RemoveEvents();

        if (_ws is not null)
        {
            _ws.OnMessage += ReceiveData;
            _ws.OnOpen += _ws_OnOpen;
            _ws.OnClose += _ws_OnClose;
            _ws.OnError += OnError;
        }
    }

    private void RemoveEvents()
    {
        if (_ws is not null)
        {
            _ws.OnMessage -= ReceiveData;
            _ws.OnOpen -= _ws_OnOpen;
            _ws.OnClose -= _ws_OnClose;
            _ws.OnError -= OnError;
        }
    }

    /// <summary>
    /// Closing maps to CloseSent, and any state without a listed match becomes None.
    /// </summary>
    private WebSocketState ConvertState(WebSocketSharp.WebSocketState state) => state switch
    {
        WebSocketSharp.WebSocketState.Closed => WebSocketState.Closed,
        WebSocketSharp.WebSocketState.Open => WebSocketState.Open,
        WebSocketSharp.WebSocketState.Connecting => WebSocketState.Connecting,
        WebSocketSharp.WebSocketState.Closing => WebSocketState.CloseSent,
        _ => WebSocketState.None,
    };

    #endregion
}
