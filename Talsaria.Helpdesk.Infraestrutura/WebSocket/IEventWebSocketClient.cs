using System;
using System.Net.WebSockets;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Infraestrutura.WebSocket
{
    /// <summary>
    /// Event-driven WebSocket client with an optional timed heartbeat that sends HeartBeatText
    /// every TimerInterval.
    /// </summary>
    public interface IEventWebSocketClient
    {
        /// <summary>
        /// Uses the System.Net.WebSockets state enum no matter which library implements the client.
        /// </summary>
        WebSocketState State { get; }

        /// <summary>
        /// Size of the receive buffer.
        /// </summary>
        uint ReceiveBufferSze { get; set; }

        bool EnableTimerHeartBeat { get; set; }

        int TimerInterval { get; set; }

        string HeartBeatText { get; set; }

        /// <summary>
        /// Evento que notifica o recebimento de um texto pelo webSocket.
        /// </summary>
        event EventHandler<string> ReceiveText;

        /// <summary>
        /// Evento que notifica o recebimento de dados binarios pelo websocket.
        /// </summary>
        event EventHandler<byte[]> ReceiveBinary;

        /// <summary>
        /// Evento disparado ao ocorrer um erro durante a execução do websocket.
        /// </summary>
        event EventHandler<Exception> Error;

        /// <summary>
        /// Evento disparado quando o client conecta no webSocket.
        /// </summary>
        event EventHandler Connected;

        /// <summary>
        /// Evento disparado quando o client é desconectado do webSocket.
        /// </summary>
        event EventHandler Disconnected;

        /// <summary>
        /// Returns the state reached after trying to connect.
        /// </summary>
        Task<WebSocketState> ConnectAsync(string uri);

        /// <summary>
        /// Desconecta e aborta todas as operações de leitura e escrita na conexão do webSocket.
        /// Executa o método OnDisconnected para realizar limpeza nos eventos.
        /// </summary>
        /// <returns></returns>
        Task DisconnectAsync();

        /// <summary>
        /// Envia dados binarios pelo webSocket.
        /// </summary>
        /// <param name="data">Informação em bytes.</param>
        /// <returns></returns>
        Task SendBinaryAsync(byte[] data);

        /// <summary>
        /// Enviar um texto pelo WebSocket usando o encoding informado.
        /// </summary>
        /// <param name="text">Texto a ser enviado.</param>
        /// <param name="encoding">Encoding usado no texto.</param>
        /// <returns></returns>
        Task SendTextAsync(string text, System.Text.Encoding encoding);
    }
}
