using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Pipes
{
    /// <summary>
    /// Sends a message by its verb; only request-response verbs carry a UID.
    /// </summary>
    public interface IPipeMessageProcessor
    {
        /// <summary>
        /// Processa a menssagem de acordo com o seu verbo, recebendo ou não uma resposta
        /// </summary>
        /// <param name="message">Um mensagem no formato: Metodo:Objeto:UID, Exemplo: GET:USERDATA:1234, DELETE:TOKEN:1234, PUT:LASTUSER:1234, POST:CREATE:1234. A parte correspondente ao UID só existe para respostas, já que não há previsão de retorno em outros cenários</param>
        Task<object> ProcessAsync(string message);
    }
}
