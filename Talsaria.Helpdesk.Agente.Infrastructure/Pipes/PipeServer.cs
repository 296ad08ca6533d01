using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Pipes;
using System.Diagnostics.CodeAnalysis;
using System.IO.Pipes;
using System.Text;
using Resources = Talsaria.Helpdesk.Agente.Linguagem.Resources;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Pipes
{
    /// <summary>
    /// Servidor de Negócio utilizando Named Pipes.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PipeServer : IPipeServer, IDisposable
    {
        // Buffer padrão (em bytes)
        public const int DEFAULT_BUFFER_SIZE = 1024;

        private readonly ILogger<PipeServer> _logger;
        private NamedPipeServerStream _pipeServer;
        private Encoding _encoding;
        private int _bufferSize = DEFAULT_BUFFER_SIZE;
        /// <summary>
        /// Starts with a no-op handler so Invoke never hits a null delegate.
        /// </summary>
        public event Action<string> MessageReceived = msg => { };

        /// <summary>
        /// Indica se a pipe está aguardando conexão.
        /// </summary>
        public bool IsWaitingForConnection { get; private set; }

        /// <summary>
        /// Encoding utilizado para converter bytes em string e vice-versa.
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                return _encoding ?? (_encoding = Encoding.UTF8);
            }

            set
            {
                ArgumentNullException.ThrowIfNull(value, nameof(value));
                _encoding = value;
            }
        }

        /// <summary>
        /// Tamanho do buffer das mensagens recebidas pela pipe.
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
        /// Instancia uma nova instancia de PipeServer. Seu uso é desenvolvido utilizando Injeção de Dependência.
        /// </summary>
        /// <param name="logger">Injeção do logger</param>
        public PipeServer(ILogger<PipeServer> logger)
        {
            ArgumentNullException.ThrowIfNull(logger, nameof(logger));

            _logger = logger;
        }

        private bool IsPipeConnected()
        {
            // A pending wait also counts as connected, so a second StartAsync or Stop treats the
            // server as active.
            return (_pipeServer?.IsConnected ?? false) || IsWaitingForConnection;
        }

        /// <summary>
        /// Inicializa o serviço para receber mensagens de qualquer outra aplicação que desejar enviar informações.
        /// </summary>
        /// <param name="pipeName"></param>
        /// <returns></returns>
        public async Task StartAsync(string pipeName)
        {
            if (IsPipeConnected())
            {
                return;
            }

            try
            {
                // A single stream instance serves every client in turn, one at a time.
                this._pipeServer = new NamedPipeServerStream(pipeName, PipeDirection.InOut);
                while (true)
                {
                    IsWaitingForConnection = true;
                    _logger.LogInformation(Resources.MSG_PIPE_WAITING_FOR_CONNECTION, pipeName);
                    // Suspends until a client connects. The next client can connect only after the
                    // current one is handled.
                    await _pipeServer.WaitForConnectionAsync();
                    IsWaitingForConnection = false;

                    // Blocks synchronously until the client disconnects, then the loop waits for
                    // the next client.
                    ReadPipe();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the stream being closed by Stop, ends the loop. It is
                // logged and not rethrown.
                IsWaitingForConnection = false;
                _logger.LogError(ex, Resources.MSG_PIPE_SERVER_ERROR);
            }
        }

        /// <summary>
        /// Para o serviço
        /// </summary>
        public void Stop()
        {
            if (IsPipeConnected())
            {
                // Closing during a wait makes WaitForConnectionAsync throw, which ends StartAsync
                // through its catch.
                _pipeServer.Close();
            }
        }

        private void ReadPipe()
        {
            byte[] buffer = new byte[_bufferSize];
            while (true)
            {
                // Each read is raised as its own message. A message larger than the buffer arrives
                // in pieces, and a multibyte character may be split between them.
                var count = _pipeServer.Read(buffer, 0, _bufferSize);
                if (count == 0)
                {
                    // Zero bytes means the client closed its end. Disconnect lets the same stream
                    // accept the next client.
                    _pipeServer.Disconnect();
                    break;
                }

                var input = Encoding.GetString(buffer, 0, count);
                MessageReceived.Invoke(input);
            }
        }

        /// <summary>
        /// Escreve buffer na pipe
        /// </summary>
        /// <param name="buffer"></param>
        public void Write(byte[] buffer)
        {
            // With no connected client, the data is dropped without notice.
            if (_pipeServer == null || !_pipeServer.IsConnected)
            {
                return;
            }

            // Not awaited, so this returns before the write completes.
            _pipeServer.WriteAsync(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Dispara o evento MessageReceived
        /// </summary>
        /// <param name="message"></param>
        protected virtual void RaiseMessageReceived(string message)
        {
            MessageReceived?.Invoke(message);
        }

        public void Dispose()
        {
            _pipeServer?.Dispose();
        }
    }
}
