using System;
using System.Text;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Pipes
{
    /// <summary>
    /// Server side of a named pipe that raises MessageReceived for each message.
    /// </summary>
    public interface IPipeServer
    {
        /// <summary>
        /// Messages are decoded with the Encoding property before this event is raised.
        /// </summary>
        event Action<string> MessageReceived;

        /// <summary>
        /// Inicia o Pipe, que irá aguardar por uma resposta e chamar o evento MessageReceived quando receber
        /// </summary>
        /// <param name="pipeName"></param>
        /// <returns></returns>
        Task StartAsync(string pipeName);

        /// <summary>
        /// Stops listening; StartAsync must be called again to receive messages.
        /// </summary>
        void Stop();

        /// <summary>
        /// Escreve uma mensagem no pipe. O processo que está executando o pipe é responsável por exibir a resposta
        /// </summary>
        /// <param name="buffer"></param>
        void Write(byte[] buffer);

        /// <summary>
        /// Encoding para decodificar as mensagens enviadas ao evento MessageReceived
        /// </summary>
        Encoding Encoding { get; set; }

        /// <summary>
        /// True while the server waits for a client, before any connection exists.
        /// </summary>
        bool IsWaitingForConnection { get; }
    }
}
