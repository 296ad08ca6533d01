using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using System.Net.WebSockets;
using System.Text;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Talsaria.Helpdesk.Agente.Infrastructure.WebSocket;

/// <summary>
/// Event client over the framework's ClientWebSocket. A socket connects only once, so each
/// connection gets a new one; received messages are read on the thread pool until the socket
/// closes.
/// </summary>
public class EventWebSocketClient : IEventWebSocketClient
{
    #region Properties

    private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);
    private uint _receiveBufferSize = 1024;
    private int _intervalTimerMs = 1000;
    private ClientWebSocket _ws = new ClientWebSocket();
    private Timer? _timer;
    private bool _enableTimerHeartBeat;

    public uint ReceiveBufferSize
    {
        get => _receiveBufferSize;
        set
        {
            if (value == 0)
            {
                throw new ArgumentException("value must be greater than zero.", nameof(value));
            }

            _receiveBufferSize = value;
        }
    }

    public bool EnableTimerHeartBeat
    {
        get => _enableTimerHeartBeat;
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
    /// Changing the interval keeps the heartbeat running or stopped as it was.
    /// </summary>
    public int TimerInterval
    {
        get => _intervalTimerMs;
        set
        {
            _intervalTimerMs = value;
            if (_timer is null)
            {
                return;
            }

            var enabled = _timer.Enabled;
            _timer.Enabled = false;
            CreateOrUpdateTimer(value);
            _timer.Enabled = enabled;
        }
    }

    public string HeartBeatText { get; set; } = string.Empty;

    public WebSocketState State => _ws.State;

    #endregion

    #region Events

    public event EventHandler<string>? ReceiveText;

    public event EventHandler<byte[]>? ReceiveBinary;

    public event EventHandler<Exception>? Error;

    public event EventHandler? Connected;

    public event EventHandler? Disconnected;

    #endregion

    #region Methods

    /// <summary>
    /// A socket that is open or connecting is kept; otherwise a new one connects to the uri. A
    /// failed connection is reported through Error and leaves the socket's state as it ended.
    /// </summary>
    public async Task<WebSocketState> ConnectAsync(string uri)
    {
        if (_ws.State != WebSocketState.Connecting && _ws.State != WebSocketState.Open)
        {
            _ws.Dispose();
            _ws = new ClientWebSocket();
            try
            {
                await _ws.ConnectAsync(new Uri(uri), CancellationToken.None);
            }
            catch (Exception ex) when (ex is WebSocketException || ex is HttpRequestException)
            {
                RaiseError(ex);
            }

            VerifyConnection();
        }

        return _ws.State;
    }

    public async Task DisconnectAsync()
    {
        DeactivateTimer();
        if (_ws.State == WebSocketState.Open)
        {
            try
            {
                await _ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "Close response received", CancellationToken.None);
            }
            catch (Exception ex)
            {
                RaiseError(ex);
            }
        }
    }

    protected virtual void VerifyConnection()
    {
        if (_ws.State == WebSocketState.Open)
        {
            RaiseConnectedEvent();
            ConfigureTimer();
            _ = Task.Run(() => ReadData(_ws));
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
    /// Reads whole messages, frame after frame, while the socket stays open. A close frame or a
    /// socket error ends the connection and raises Disconnected.
    /// </summary>
    private async Task ReadData(ClientWebSocket ws)
    {
        var buffer = new byte[_receiveBufferSize];
        while (ws.State == WebSocketState.Open)
        {
            using var ms = new MemoryStream();
            try
            {
                WebSocketReceiveResult result;
                do
                {
                    result = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (result.MessageType == WebSocketMessageType.Close)
                    {
                        await DisconnectAsync();
                        RaiseDisconnectedEvent();
                        return;
                    }

                    ms.Write(buffer, 0, result.Count);
                } while (!result.EndOfMessage);

                ms.Position = 0;
                ReceiveMessage(result, ms);
            }
            catch (WebSocketException ex)
            {
                RaiseError(ex);
                await DisconnectAsync();
                RaiseDisconnectedEvent();
                return;
            }
        }
    }

    private void ReceiveMessage(WebSocketReceiveResult result, MemoryStream ms)
    {
        if (result.MessageType == WebSocketMessageType.Text)
        {
            using var reader = new StreamReader(ms, Encoding.UTF8);
            OnReceiveText(reader.ReadToEnd());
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
    /// Sends are serialized, since a socket takes one send at a time.
    /// </summary>
    public async Task SendBinaryAsync(byte[] data)
    {
        ArgumentNullException.ThrowIfNull(data, nameof(data));

        await _semaphoreSlim.WaitAsync();
        try
        {
            await _ws.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Binary, true, CancellationToken.None);
        }
        finally
        {
            _semaphoreSlim.Release();
        }
    }

    /// <summary>
    /// A failed send is reported through Error, not thrown.
    /// </summary>
    public async Task SendTextAsync(string text, Encoding encoding)
    {
        if (string.IsNullOrEmpty(text))
        {
            throw new ArgumentNullException(nameof(text));
        }
        ArgumentNullException.ThrowIfNull(encoding, nameof(encoding));

        var data = encoding.GetBytes(text);

        await _semaphoreSlim.WaitAsync();
        try
        {
            await _ws.SendAsync(new ArraySegment<byte>(data), WebSocketMessageType.Text, true, CancellationToken.None);
        }
        catch (Exception ex)
        {
            RaiseError(ex);
        }
        finally
        {
            _semaphoreSlim.Release();
        }
    }

    private void CreateOrUpdateTimer(int interval)
    {
        if (_timer is null)
        {
            _timer = new Timer();
            _timer.Elapsed += TimerElapsed;
        }

        _timer.Interval = interval;
    }

    /// <summary>
    /// The heartbeat runs only while connected, switched on and with a text to send.
    /// </summary>
    private void ConfigureTimer()
    {
        if (_timer is not null)
        {
            _timer.Enabled = EnableTimerHeartBeat && !string.IsNullOrEmpty(HeartBeatText);
        }
    }

    private void DeactivateTimer()
    {
        if (_timer is not null)
        {
            _timer.Enabled = false;
        }
    }

    private async void TimerElapsed(object? sender, ElapsedEventArgs e)
    {
        if (_ws.State == WebSocketState.Open)
        {
            await SendTextAsync(HeartBeatText, Encoding.UTF8);
        }
        else
        {
            DeactivateTimer();
        }
    }

    protected virtual void RaiseError(Exception exception)
    {
        Error?.Invoke(this, exception);
    }

    #endregion
}
