using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Infraestrutura.Log;

using System;
using System.Threading.Tasks;



namespace Talsaria.Helpdesk.Infraestrutura.EventViewer
{
    /// <summary>
    /// Polls the event log every Interval seconds, starting from the given last check time.
    /// </summary>
    public interface IEventViewerMonitor : IEventViewerMessageReceived
    {
        /// <summary>
        /// Intervalo em segundos para buscar novos eventos disparados.
        /// </summary>
        int Interval { get; }

        /// <summary>
        ///Inicia a monitora de eventos gerados pelo sustema
        /// </summary>
        /// <param name="lastTimeVerification">
        ///     Data da ultima verificação de disparo de eventos.
        /// </param>
        /// <param name="query">
        ///Informar se adiciona um filtro de ID para ser procurado na query.
        /// </param>
        void Start(DateTime lastTimeVerification, string query);

        /// <summary>
        /// Executa o Stop de forma assincrona.
        /// </summary>
        Task StopAsync();
    }
}
