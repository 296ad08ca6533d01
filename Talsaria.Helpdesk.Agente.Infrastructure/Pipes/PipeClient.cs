using Talsaria.Helpdesk.Agente.Application.Exceptions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Pipes;
using System.Diagnostics.CodeAnalysis;
using System.IO.Pipes;
using System.Text;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Pipes
{
    /// <summary>
    /// Cliente de integração com a com Named Pipe de outro aplicativo
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PipeClient : IPipeClient
    {
        /// <summary>
        /// "." makes NamedPipeClientStream connect to a pipe on the local machine.
        /// </summary>
        private string _serverName = ".";
        /// <summary>
        /// Defaults to the server's buffer size so a single read can hold a full default-sized
        /// server message.
        /// </summary>
        private int _bufferSize = PipeServer.DEFAULT_BUFFER_SIZE;

        private int _timeout = DEFAULT_CONNECT_TIMEOUT;

        private Encoding _encoding;

        /// <summary>
        /// Timeout para a conexão
        /// </summary>
        public const int DEFAULT_CONNECT_TIMEOUT = 1000;

        /// <summary>
        /// Tamanho padrão do buffer (em bytes)
        /// </summary>
        public const int DEFAULT_BUFFER_SIZE = 1024;

        /// <summary>
        /// Define o nome da máquina que possui o serviço Pipes.
        /// </summary>
        public string ServerName
        {
            get
            {
                return _serverName;
            }

            set
            {
                // A null or empty name falls back to the local machine.
                _serverName = string.IsNullOrEmpty(value) ? "." : value;
            }
        }

        /// <summary>
        /// Define o tamanho em bytes da variável de buffer.
        /// </summary>
        public int BufferSize
        {
            get
            {
                return _bufferSize;
            }

            set
            {
                if (value <= 0)
                {
                    throw new ArgumentException("BufferSize");
                }

                _bufferSize = value;
            }
        }

        /// <summary>
        /// Define o tempo de timeout para a conexão ao servidor.
        /// </summary>
        public int ConnectionTimeout
        {
            get
            {
                return _timeout;
            }

            set
            {
                _timeout = value;
            }
        }

        /// <summary>
        /// Encoding utilizado para converter bytes em string e vice-versa.
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                // Created lazily as UTF-8. Both ends must use the same encoding for text to
                // round-trip.
                return _encoding ?? (_encoding = Encoding.UTF8);
            }

            set
            {
                ArgumentNullException.ThrowIfNull(value, nameof(value));
                _encoding = value;
            }
        }

        /// <summary>
        /// Conecta uma nova instância de Named Pipes, realiza uma requisição para outro aplicativo utilizando NamedPipes
        /// e espera pela resposta desse aplicativo.
        /// </summary>
        /// <param name="pipeName"></param>
        /// <param name="input"></param>
        /// <param name="requestTimeout">Timeout da requisição - 1 segundo (1000 milisegundos) por padrão</param>
        /// <returns></returns>
        public async Task<string> WritePipeAndGetResponseAsync(string pipeName, string input, int requestTimeout = DEFAULT_CONNECT_TIMEOUT)
        {
            int read;
            string result = null;
            // A reply longer than BufferSize is cut off, because only one read is done below.
            var receiveBuffer = new byte[BufferSize];

            using (var pipeClient = new NamedPipeClientStream(ServerName, pipeName, PipeDirection.InOut))
            {
                // ConnectionTimeout is in milliseconds. If no server accepts in time, this throws
                // TimeoutException before anything is written.
                await pipeClient.ConnectAsync(ConnectionTimeout);

                var messageBuffer = Encoding.GetBytes(input);
                pipeClient.Write(messageBuffer, 0, messageBuffer.Length);

                read = 0;

                // The delay starts after the write, so requestTimeout covers only the wait for the
                // reply.
                var timeoutTask = Task.Delay(requestTimeout);
                Task readTask;
                // The blocking Read runs on a pool thread and races the delay. Whichever finishes
                // first decides the outcome.
                if (await Task.WhenAny(readTask = Task.Run(() =>
                {
                    read = pipeClient.Read(receiveBuffer, 0, receiveBuffer.Length);
                    result = Encoding.GetString(receiveBuffer, 0, read);
                }), timeoutTask) == timeoutTask)
                {
                    // Closing the stream releases the pending Read before the timeout is reported.
                    pipeClient.Close();
                    throw new PipeTimeoutException(pipeName);
                }

                await readTask;
            }

            // Null only if the read never ran. A server that closes without sending gives an empty
            // string.
            return result;
        }
    }
}
