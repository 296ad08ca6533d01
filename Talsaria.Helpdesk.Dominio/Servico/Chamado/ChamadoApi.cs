using System.Collections.Generic;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Servico.Chamado
{
    /// <summary>
    /// Tickets of this device: counts for the dashboard, lists, opening, follow-ups, rating and
    /// reopening. An attachment goes with the JSON as multipart/form-data; without one the body is
    /// plain JSON.
    /// </summary>
    public class ChamadoApi : BaseApi
    {
        public int ObterQuantidadeAberto()
        {
            return Get<DashResponse>("api/chamado/dash/aberto").contador;
        }

        public int ObterQuantidadeAgendadoAtendimento()
        {
            return Get<DashResponse>("api/chamado/dash/agendado-atendimento").contador;
        }

        public int ObterQuantidadeAtendimento()
        {
            return Get<DashResponse>("api/chamado/dash/atendimento").contador;
        }

        public int ObterQuantidadeAgendado()
        {
            return Get<DashResponse>("api/chamado/dash/agendado").contador;
        }

        public int ObterQuantidadeNaoAvaliados()
        {
            return Get<DashResponse>("api/chamado/dash/nao-avaliados").contador;
        }

        /// <summary>
        /// One page of the tickets the filter selects, ordered by the given field.
        /// </summary>
        public ListaChamado Listar(Filtro filtro, bool paginar, string ordenarPor, bool decrescente, int quantidade, int pagina)
        {
            return Post<ListaChamado>("api/chamado/listar", Paginacao(paginar, ordenarPor, decrescente, quantidade, pagina),
                new FiltroBody() { filtro_body = filtro });
        }

        /// <summary>
        /// One page of the closed tickets not rated yet.
        /// </summary>
        public ListaChamado ListarNaoAvaliados(bool paginar, string ordenarPor, bool decrescente, int quantidade, int pagina)
        {
            return Get<ListaChamado>("api/chamado/nao-avaliados", Paginacao(paginar, ordenarPor, decrescente, quantidade, pagina));
        }

        public Categorizacao ObterCategorizacao()
        {
            return Get<Categorizacao>("api/chamado/categorizacao");
        }

        /// <summary>
        /// An empty or null path sends the ticket without attachment.
        /// </summary>
        public ChamadoResponse Adicionar(Talsaria.Helpdesk.Model.Chamado chamado, string pathAnexo)
        {
            var corpo = new ChamadoRequest() { chamado = chamado };
            if (string.IsNullOrEmpty(pathAnexo))
                return Post<ChamadoResponse>("api/chamado", null, corpo);

            return PostArquivo<ChamadoResponse>("api/chamado", "chamado", corpo, pathAnexo);
        }

        public ChamadoLogResponse AdicionarLog(ChamadoLog chamadoLog)
        {
            return Post<ChamadoLogResponse>("api/chamado/log", null, new ChamadoLogRequest() { chamadoLog = chamadoLog });
        }

        public ChamadoLogResponse AdicionarLog(ChamadoLog chamadoLog, string pathAnexo)
        {
            return PostArquivo<ChamadoLogResponse>("api/chamado/log", "chamadoLog", new ChamadoLogRequest() { chamadoLog = chamadoLog }, pathAnexo);
        }

        /// <summary>
        /// The ticket's history as the screen shows it, oldest first.
        /// </summary>
        public List<Log> BuscarLogs(int chamadoId)
        {
            return Get<List<Log>>($"api/chamado/{chamadoId}/logs");
        }

        /// <summary>
        /// Tells the server the ticket was opened on this device.
        /// </summary>
        public void GravarLogVisualizacao(int chamadoId)
        {
            Post<BaseResponse>($"api/chamado/{chamadoId}/visualizacao", null, null);
        }

        public ChamadoAvaliacaoResponse Avaliar(ChamadoAvaliacao avaliacao)
        {
            return Post<ChamadoAvaliacaoResponse>("api/chamado/avaliacao", null, new ChamadoAvaliacaoRequest() { avaliaChamado = avaliacao });
        }

        /// <summary>
        /// Reopens the closed ticket of chamadoLog.chamado_id, with the reason in observacao.
        /// </summary>
        public ChamadoLogResponse Reabrir(ChamadoLog chamadoLog)
        {
            return Post<ChamadoLogResponse>("api/chamado/reabrir", null, new ChamadoLogRequest() { chamadoLog = chamadoLog });
        }

        private static string Paginacao(bool paginar, string ordenarPor, bool decrescente, int quantidade, int pagina)
        {
            return $"paginate={(paginar ? "true" : "false")}&sort={System.Uri.EscapeDataString(ordenarPor)}&desc={(decrescente ? "true" : "false")}&per_page={quantidade}&page={pagina}";
        }
    }
}
