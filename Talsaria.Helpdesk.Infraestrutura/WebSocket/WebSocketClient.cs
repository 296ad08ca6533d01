/*
 * Serves one accepted TCP connection as a WebSocket endpoint. The constructor spins until the
 * first bytes arrive, answers a GET request with the upgrade handshake, then blocks in a loop that
 * reads frames and hands each text payload to the callback. The constructor therefore returns only
 * when the client disconnects or a read throws. Escrever and Desconectar write frames through
 * GetStream from other callers.
 */
using Talsaria.Helpdesk.Model.Enums;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Talsaria.Helpdesk.Infraestrutura.WebSocket
{
    public class WebSocketClient : IDisposable
    {
        private readonly TcpClient _client;
        private const int RECEIVE_TIMEOUT = 1200;
        private DateTime inicio = DateTime.Now;

        public WebSocketClient(TcpClient client, WebSocketServer.MensagemRecebidaCallback callback)
        {
            _client = client;
            var resposta = null as string;
            using (var stream = client.GetStream())
            {
                // Yields until the client has sent something, so Accept does not return before the
                // request arrives.
                while (!stream.DataAvailable)
                {
                    Thread.Yield();
                }
                // Accept gathers only the bytes already available at this moment.
                resposta = Accept(stream);

                // Only a first message starting with "GET" gets the 101 reply; anything else goes
                // straight to frame reading.
                if (resposta.Length > 3 && resposta.Substring(0, 3) == "GET")
                {
                    string response = WebSocketPacket.HandShake(resposta);
                    var handshake = Encoding.UTF8.GetBytes(response);
                    stream.Write(handshake, 0, handshake.Length);
                }
                AguardarMensagem(client, stream, callback);
            }
        }

        /// <summary>
        /// Loops until the client reports disconnected or WebSocketPacket.Read throws. A Close
        /// frame makes Read throw EndOfStreamException, which closes the client. Ping, Pong and
        /// binary frames are consumed inside Read, so the callback only gets text.
        /// </summary>
        private void AguardarMensagem(TcpClient client,  NetworkStream stream, WebSocketServer.MensagemRecebidaCallback callback)
        {
            string leitura = null;
            while (true)
            {
                if (!client.Connected) return;
                try
                {
                    leitura = WebSocketPacket.Read(stream);
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.ToString());
                    client.Close();
                    return;
                }
                Debug.WriteLine(string.Format("Read: {0}", leitura));
                callback.Invoke(this, leitura);
            }
        }

        /// <summary>
        /// Reads in 1024-byte chunks while data is available, decoding each chunk as UTF-8.
        /// </summary>
        private string Accept(NetworkStream stream) 
        {
            StringBuilder s = new StringBuilder();
            var total = 1024;
            Byte[] bytes = new Byte[total];
            int lidos = 0;
            while (stream.DataAvailable)
            {
                lidos = stream.Read(bytes, 0, bytes.Length);
                s.Append(Encoding.UTF8.GetString(bytes, 0, lidos));
            }

            Debug.WriteLine(string.Format("Accept: {0}", s));
            return s.ToString();
        }

        public void Escrever(string mensagem)
        {
            var stream = _client.GetStream();
            WebSocketPacket.Write(stream, mensagem);
        }

        /// <summary>
        /// Sends a Close frame whose payload is the close code 1000 (normal closure), then closes
        /// the client.
        /// </summary>
        public void Desconectar()
        {
            using (var stream = _client.GetStream())
            {
                using (var ms = new MemoryStream())
                {
                    BinaryReaderWriter.WriteUShort(1000, ms, false);
                    WebSocketPacket.Write(stream, OpCode.Close, ms.ToArray());
                }
              
            }
            _client.Close();
        }

        public bool Conectado()
        {
            return _client.Connected;
        }

        #region IDisposable Support
        private bool disposedValue = false; 

        /// <summary>
        /// Closes the client on the first call only; later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (_client != null)
                    {
                        _client.Close();
                    }
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

    }
}
