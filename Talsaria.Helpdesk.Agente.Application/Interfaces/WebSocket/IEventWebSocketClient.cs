/*
 * Event-driven WebSocket client: ConnectAsync opens a URI, then text or binary is sent while
 * received text, received binary, errors and connect or disconnect changes arrive as events. A
 * timer heartbeat, turned on by EnableTimerHeartBeat, pairs HeartBeatText with TimerInterval, and
 * ReceiveBufferSize sets the receive buffer.
 */
using System;
using System.Net.WebSockets;
using System.Text;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket
{
    public interface IEventWebSocketClient
    {
        uint ReceiveBufferSize { get; set; }
        bool EnableTimerHeartBeat { get; set; }
        int TimerInterval { get; set; }
        string HeartBeatText { get; set; }
        WebSocketState State { get; }

        event EventHandler<string> ReceiveText;
        event EventHandler<byte[]> ReceiveBinary;
        event EventHandler<Exception> Error;
        event EventHandler Connected;
        event EventHandler Disconnected;

        Task<WebSocketState> ConnectAsync(string uri);
        Task DisconnectAsync();
        Task SendBinaryAsync(byte[] data);
        /// <summary>
        /// The caller supplies the Encoding used to turn the text into bytes.
        /// </summary>
        Task SendTextAsync(string text, Encoding encoding);
    }
}
