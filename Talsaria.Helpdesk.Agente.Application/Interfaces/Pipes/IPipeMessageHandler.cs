using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Pipes
{
    /// <summary>
    /// Turns one pipe command string into a response object.
    /// </summary>
    public interface IPipeMessageHandler
    {
        /// <summary>
        /// Processa o comando recebido. O pipe deve conter a configuração no formato: CMD:payload:uid.
        /// Exemplo: GET:SOMEDATA:1, PUT:SOMEDATA:2, POST:CREATE:3, DELETE:REMOVE:4
        /// O UID é anexado em fluxos de pedido e resposta, internamente, já que podem ter pedidos simultâneos.
        /// De outro lado, messages que não requerem resposta não precisam do UID
        /// </summary>
        /// <param name="command">Mensagem no formato CMD:payload:uid</param>
        /// <returns></returns>
        Task<object> HandleRequest(string command);
    }
}
