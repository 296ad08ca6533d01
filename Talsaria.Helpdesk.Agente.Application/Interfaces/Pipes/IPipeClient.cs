using System.Text;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Pipes
{
    /// <summary>
    /// Client side of a named pipe; set its properties before writing.
    /// </summary>
    public interface IPipeClient
    {
        int BufferSize { get; set; }
        Encoding Encoding { get; set; }
        /// <summary>
        /// Time limit for connecting to the pipe server, separate from requestTimeout.
        /// </summary>
        int ConnectionTimeout { get; set; }
        /// <summary>
        /// Read-only and chosen by the implementation.
        /// </summary>
        string ServerName { get; }

        /// <summary>
        /// Envia uma mensagem para um pipe e aguarda até que o pipe envie uma resposta.
        /// Não deve ser usado de forma síncrona, obrigando o bloqueio de uma thread
        /// </summary>
        /// <param name="pipeName"></param>
        /// <param name="input"></param>
        /// <param name="requestTimeout">Tempo em millisegundos que o pipe aguarda resposta do servidor</param>
        /// <returns></returns>
        Task<string> WritePipeAndGetResponseAsync(string pipeName, string input, int requestTimeout = 1000);
    }
}
