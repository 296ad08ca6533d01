/*
 * Adapts the websocket-sharp library to IEventWebSocketClient and reports its states as
 * System.Net.WebSockets states. ConnectAsync replaces the inner socket unless one is open or
 * connecting. SetEvents then routes that socket's open, close, message and error callbacks to this
 * class's events. Incoming messages are split into text and binary events. An error is raised
 * first and then closes the socket, which in turn raises Disconnected. The heartbeat and buffer
 * settings throw NotSupportedException.
 */
using System;
using System.Threading.Tasks;
using WebSocketSharp;
 
namespace Talsaria.Helpdesk.Infraestrutura.WebSocket
{  
    public class WebSocketSharpClient : IEventWebSocketClient
    {
        private WebSocketSharp.WebSocket _ws;
 
        public event EventHandler<string> ReceiveText;
        public event EventHandler<byte[]> ReceiveBinary;
        public event EventHandler<Exception> Error;
        public event EventHandler Connected;
        public event EventHandler Disconnected;
 
        /// <summary>
        /// State of Client
        /// </summary>
        public System.Net.WebSockets.WebSocketState State => ConvertState(_ws?.ReadyState ?? WebSocketSharp.WebSocketState.Closed);
 
        /// <summary>
        /// Connect to Server 'uri' is a server uri.
        /// </summary>
        public async Task<System.Net.WebSockets.WebSocketState> ConnectAsync(string uri)
        {
            // Because && binds tighter than ||, a new socket is made when there is none or its
            // state is anything other than Open or Connecting; an open or connecting socket is
            // kept and only its state is returned.
            if (_ws == null || _ws.ReadyState != WebSocketSharp.WebSocketState.Open && _ws.ReadyState != WebSocketSharp.WebSocketState.Connecting)
            {
                // The previous instance loses its handlers and is closed, so its late close does
                // not raise Disconnected for the new connection.
                RemoveEvents();
                _ws?.CloseAsync();
                _ws = new WebSocketSharp.WebSocket(uri);
                SetEvents();
                await Task.Run(() => _ws.ConnectAsync());
            }
 
            // The state is read as soon as the connect call returns; the Connected event, raised
            // through OnOpen, is what signals that the connection has opened.
            return ConvertState(_ws.ReadyState);
        }
 
        /// <summary>
        /// Disconnect to server.
        /// </summary>
        public async Task DisconnectAsync()
        {
            // Only an open socket is closed; with a connecting, closing or missing socket the call
            // does nothing.
            if (_ws != null && _ws.ReadyState == WebSocketSharp.WebSocketState.Open)
            {
                await Task.Run(() => _ws.CloseAsync(CloseStatusCode.Normal, "Close response received"));
            }
        }
 
        private void _ws_OnClose(object sender, CloseEventArgs e)
        {
            RaiseDisconnectedEvent();
        }
 
        private void _ws_OnOpen(object sender, EventArgs e)
        {
            RaiseConnectedEvent();
        }
 
        protected virtual void RaiseConnectedEvent()
        {
            Connected?.Invoke(this, EventArgs.Empty);
        }
 
        protected virtual void RaiseDisconnectedEvent()
        {
            Disconnected?.Invoke(this, EventArgs.Empty);
        }
 
        /// <summary>
        /// Receive data from Server.
        /// </summary>
        private void ReceiveData(object sender, MessageEventArgs e)
        {
            // A message flagged as neither text nor binary raises no event.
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
 
        /// <summary>
        /// Send array of bytes to Server.
        /// </summary>
        public async Task SendBinaryAsync(byte[] data)
        {
            // A null payload is rejected before the socket check; with no socket created yet, the
            // send is skipped without an error.
            if(data == null) throw new ArgumentNullException("data");
            if (_ws != null) await Task.Run(() => _ws.Send(data));
        }
 
        /// <summary>
        /// Send text to Server.
        /// </summary>
        public async Task SendTextAsync(string text, System.Text.Encoding encoding)
        {
            // An empty string also throws ArgumentNullException, not only null.
            if(string.IsNullOrEmpty(text)) throw new ArgumentNullException("text");
            if(encoding == null) throw new ArgumentNullException("encoding");
            var data = encoding.GetBytes(text);
            if (_ws != null) await Task.Run(() => _ws.Send(text));
        }
 
        private void OnError(object sender, ErrorEventArgs e)
        {
            RaiseError(e.Exception);
            // Closing after raising Error lets the still-attached OnClose handler report
            // Disconnected as well.
            _ws?.CloseAsync();
        }
 
        protected virtual void RaiseError(Exception exception)
        {
            this.Error?.Invoke(this, exception);
        }
 
        private void SetEvents()
        {
            // Removing first keeps a repeated call from attaching each handler twice, which would
            // raise every event twice.
            RemoveEvents();
            if (_ws != null)
            {
                _ws.OnMessage += ReceiveData;
                _ws.OnOpen += _ws_OnOpen;
                _ws.OnClose += _ws_OnClose;
                _ws.OnError += OnError;
            }
        }
 
        private void RemoveEvents()
        {
            if (_ws != null)
            {
                _ws.OnMessage -= ReceiveData;
                _ws.OnOpen -= _ws_OnOpen;
                _ws.OnClose -= _ws_OnClose;
                _ws.OnError -= OnError;
            }
        }
 
        /// <summary>
        /// Every accessor of these interface members throws NotSupportedException, so callers
        /// cannot read or set them on this client.
        /// </summary>
        public uint ReceiveBufferSze
        {
            get => throw new System.NotSupportedException();
            set => throw new System.NotSupportedException();
        }
 
        public bool EnableTimerHeartBeat
        {
            get => throw new System.NotSupportedException();
            set => throw new System.NotSupportedException();
        }
 
        public int TimerInterval
        {
            get => throw new System.NotSupportedException();
            set => throw new System.NotSupportedException();
        }
 
        public string HeartBeatText
        {
            get => throw new System.NotSupportedException();
            set => throw new System.NotSupportedException();
        }
 
        /// <summary>
        /// Closed, Open and Connecting map to the states of the same name, and Closing maps to
        /// CloseSent; any other value becomes None.
        /// </summary>
        private System.Net.WebSockets.WebSocketState ConvertState(WebSocketSharp.WebSocketState state)
        {
            switch (state)
            {
                case WebSocketSharp.WebSocketState.Closed:
                    return System.Net.WebSockets.WebSocketState.Closed;
                case WebSocketSharp.WebSocketState.Open:
                    return System.Net.WebSockets.WebSocketState.Open;
                case WebSocketSharp.WebSocketState.Connecting:
                    return System.Net.WebSockets.WebSocketState.Connecting;
                case WebSocketSharp.WebSocketState.Closing:
                    return System.Net.WebSockets.WebSocketState.CloseSent;
                default:
                    return System.Net.WebSockets.WebSocketState.None;
            }
        }
    }
}
