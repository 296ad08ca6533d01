/*
 * Wraps a platform WebSocket client in an event-driven API. ConnectAsync replaces the socket
 * instance and opens it. Once the socket is Open it raises Connected, enables the optional
 * heartbeat timer and starts a background receive loop. The loop joins fragments into whole
 * messages and raises ReceiveText (UTF-8) or ReceiveBinary; a Close frame or a WebSocketException
 * ends in DisconnectAsync plus Disconnected. Both send methods pass through a one-slot semaphore,
 * and the heartbeat timer sends through SendTextAsync, so its sends are serialized with the
 * caller's.
 */
using Talsaria.Helpdesk.Infraestrutura.Log;
using System;
using System.IO;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Talsaria.Helpdesk.Infraestrutura.WebSocket
{
    public class EventWebSocketClient : IEventWebSocketClient
    {
        /// <summary>
        /// Count of one, so SendBinaryAsync and SendTextAsync never overlap; a WebSocket allows
        /// only one outstanding send at a time.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);
        private readonly ILoggerWrapper _logger;
        /// <summary>
        /// Size of the chunk buffer that ReadData allocates once per connection; longer messages
        /// are assembled across several ReceiveAsync calls.
        /// </summary>
        private uint _receiveBufferSize = 1024;
        /// <summary>
        /// Heartbeat period in milliseconds, applied when the timer is created or its interval is
        /// changed.
        /// </summary>
        private int _intervalTimerMs = 1000;
        private System.Net.WebSockets.WebSocket _ws;
        private string _heartBeatText;
        private System.Timers.Timer _timer;
        private bool _enableTimerHeartBeat;

        public uint ReceiveBufferSze
        {
            get { return _receiveBufferSize; }
            set
            {
                // The value is unsigned, so only zero reaches this throw.
                if (value <= 0)
                    throw new ArgumentException("value must be greater than zero.");

                _receiveBufferSize = value;
            }
        }

        /// <summary>
        /// Setting true creates the timer or updates its interval but does not enable it; enabling
        /// happens in ConfigureTimer after a connection opens. Setting false stops a running timer.
        /// </summary>
        public bool EnableTimerHeartBeat
        {
            get { return _enableTimerHeartBeat; }
            set
            {
                _enableTimerHeartBeat = value;
                if (value)
                {
                    CreateOrUpdateTimer(_intervalTimerMs);
                }
                else
                {
                    DeactivateTimer();
                }
            }
        }

        /// <summary>
        /// The value is always stored. If a timer exists, it is disabled around the change and its
        /// previous Enabled state is restored, so a running heartbeat keeps running at the new rate
        /// and a stopped one stays stopped.
        /// </summary>
        public int TimerInterval
        {
            get { return _intervalTimerMs; }
            set
            {
                _intervalTimerMs = value;
                if (_timer == null) return;

                var enabled = _timer.Enabled;
                _timer.Enabled = false;
                CreateOrUpdateTimer(value);
                _timer.Enabled = enabled;
            }
        }

        public string HeartBeatText
        {
            get { return _heartBeatText; }
            set { _heartBeatText = value; }
        }

        /// <summary>
        /// Reads whichever socket instance is current; ConnectAsync may replace it.
        /// </summary>
        public WebSocketState State
        {
            get { return _ws.State; }
        }

        public event EventHandler<string> ReceiveText;
        public event EventHandler Connected;
        public event EventHandler Disconnected;
        public event EventHandler<byte[]> ReceiveBinary;
        public event EventHandler<Exception> Error;

        /// <summary>
        /// _ws is still null here, so DisconnectAsync completes without awaiting anything, and the
        /// async void helper runs to the end synchronously; _ws is therefore set before the
        /// constructor returns.
        /// </summary>
        public EventWebSocketClient(ILoggerWrapper logger)
        {
            _logger = logger;
            CheckWebSocketInstance();
        }

        /// <summary>
        /// Closes the current socket if Open, disposes it unless it is still in None, then swaps in
        /// a new client. Callers cannot await it; only when a close is actually awaited does the
        /// swap happen later than the call.
        /// </summary>
        private async void CheckWebSocketInstance()
        {
            //Espera desconectar
            await DisconnectAsync();

            //Destroi a instância
            if (_ws != null && _ws.State != WebSocketState.None)
            {
                _ws.Dispose();
            }

            _ws = SystemClientWebSocket.CreateClientWebSocket();

        }

        /// <summary>
        /// Returns the current state at once when the socket is already Connecting or Open;
        /// otherwise it starts from a fresh instance.
        /// </summary>
        public async Task<WebSocketState> ConnectAsync(string uri)
        {
            if (_ws.State != WebSocketState.Connecting && _ws.State != WebSocketState.Open)
            {
                // The state here is neither Open nor Connecting, so no CloseAsync is awaited and
                // _ws is replaced before the next line reads it.
                CheckWebSocketInstance();
                var task = SystemClientWebSocket.ConnectAsync(_ws, new Uri(uri), CancellationToken.None);
                // ContinueWith runs VerifyConnection whether the connect succeeded or faulted, and
                // awaiting the continuation does not rethrow the connect's exception; a failed
                // connect only shows up as a returned state other than Open.
                await task.ContinueWith(t => VerifyConnection());
            }
            return _ws.State;
        }

        /// <summary>
        /// Stops the heartbeat first, then closes only a socket in the Open state; close errors are
        /// logged rather than thrown.
        /// </summary>
        public async Task DisconnectAsync()
        {
            DeactivateTimer();
            if (_ws != null && _ws.State == WebSocketState.Open)
            {
                try
                {
                    await _ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "Close response received", CancellationToken.None);
                }
                catch (Exception e)
                {
                    _logger?.Error(e, true);
                }
            }
        }

        /// <summary>
        /// Order matters: Connected handlers run before the heartbeat starts and before the read
        /// loop begins on the thread pool.
        /// </summary>
        protected virtual void VerifyConnection()
        {
            if (_ws.State == WebSocketState.Open)
            {
                RaiseConnectedEvent();
                ConfigureTimer();
                Task.Run(ReadData);
            }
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
        /// Each outer pass reads one whole message into a new MemoryStream, appending result.Count
        /// bytes per receive until EndOfMessage. For example, a 2500-byte message with the
        /// 1024-byte buffer may arrive as 1024, 1024 and 452 bytes.
        /// </summary>
        private async Task ReadData()
        {
            var buffer = new ArraySegment<byte>(new byte[_receiveBufferSize]);
            while (_ws.State == WebSocketState.Open)
            {
                var socketOk = true;
                using (var ms = new MemoryStream())
                {
                    try
                    {
                        WebSocketReceiveResult result;
                        do
                        {
                            result = await _ws.ReceiveAsync(buffer, CancellationToken.None);
                            if (result.MessageType == WebSocketMessageType.Close)
                            {
                                // After a Close frame the state is no longer Open, so
                                // DisconnectAsync only stops the timer, and the outer loop ends on
                                // its next check; socketOk keeps the partial data from being
                                // delivered.
                                socketOk = false;
                                await DisconnectAsync();
                                RaiseDisconnectedEvent();
                                break;
                            }

                            ms.Write(buffer.Array, buffer.Offset, result.Count);

                        } while (!result.EndOfMessage);

                        if (!socketOk) continue;

                        ms.Position = 0;
                        // The stream is rewound so the handlers read from the first byte.
                        ReceiveMessage(result, ms);

                    }
                    catch (WebSocketException ex)
                    {
                        // Only WebSocketException is caught here; it is reported through Error
                        // before the disconnect sequence.
                        RaiseError(ex);
                        await DisconnectAsync();
                        RaiseDisconnectedEvent();
                    }
                }
            }
        }

        /// <summary>
        /// The final receive's MessageType chooses the decoding; text is always decoded as UTF-8,
        /// and a Close never gets here.
        /// </summary>
        private void ReceiveMessage(WebSocketReceiveResult result, MemoryStream ms)
        {
            if (result.MessageType == WebSocketMessageType.Text)
            {
                using (var reader = new StreamReader(ms, Encoding.UTF8))
                {
                    OnReceiveText(reader.ReadToEnd());
                }
            }
            else if (result.MessageType == WebSocketMessageType.Binary)
            {
                OnReceiveBinary(ms.ToArray());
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
        /// Unlike SendTextAsync, send failures propagate to the caller.
        /// </summary>
        public async Task SendBinaryAsync(byte[] data)
        {
            if (data == null) throw new ArgumentNullException(nameof(data));
            try
            {
                await _semaphoreSlim?.WaitAsync();

                await _ws.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Binary, true, CancellationToken.None);
            }
            finally
            {
                // Released in finally so a failed send does not leave the semaphore held and block
                // every later send.
                _semaphoreSlim.Release();
            }
            
        }

        public async Task SendTextAsync(string text, Encoding encoding)
        {
            // An empty string is rejected too, with ArgumentNullException.
            if (string.IsNullOrEmpty(text)) throw new ArgumentNullException(nameof(text));
            if (encoding == null) throw new ArgumentNullException(nameof(encoding));

            var data = encoding.GetBytes(text);

            try
            {
                await _semaphoreSlim.WaitAsync();
                await _ws.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Text, true, CancellationToken.None);
            }
            catch (Exception ex)
            {
                // Send errors are logged and swallowed, so callers, the heartbeat included, never
                // see them.
                _logger?.Error(ex, true);
            }
            finally
            {
                _semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// The timer and its Elapsed subscription are created once; later calls only change
        /// Interval, so TimerElapsed is never attached twice.
        /// </summary>
        private void CreateOrUpdateTimer(int interval)
        {
            if (_timer == null)
            {
                _timer = new Timer();
                _timer.Elapsed += TimerElapsed;
            }

            _timer.Interval = interval;
        }

        /// <summary>
        /// Called on connect; the timer runs only when heartbeat is enabled and the text is
        /// non-empty, and nothing happens if heartbeat was never enabled.
        /// </summary>
        private void ConfigureTimer()
        {
            if (_timer != null)
            {
                _timer.Enabled = EnableTimerHeartBeat && (!string.IsNullOrEmpty(_heartBeatText));
            }
        }

        private void DeactivateTimer()
        {
            if (_timer != null)
            {
                _timer.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. It sends the heartbeat while the socket is Open and
        /// switches the timer off at the first tick after the socket leaves Open.
        /// </summary>
        private async void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (_ws.State == WebSocketState.Open)
            {
                try
                {
                    await SendTextAsync(_heartBeatText, Encoding.UTF8);
                }
                catch
                {
                }

            }
            else
            {
                _timer.Enabled = false;
            }
        }

        /// <summary>
        /// Raised by ReadData for a WebSocketException caught while receiving.
        /// </summary>
        protected virtual void RaiseError(Exception exception)
        {
            Error?.Invoke(this, exception);
        }
    }
}
