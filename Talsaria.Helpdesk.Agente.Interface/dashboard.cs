/*
 * Shows a dashboard of helpdesk ticket tiles. On load it replaces the designer texts with
 * localized resource strings, fills each tile's number label with a count fetched from ChamadoApi,
 * and brings itself to the front. Clicking either a tile or the number label drawn over it raises
 * clicouNaDashboard with one FiltroChamado value, so a parent control can open the matching ticket
 * list. Errors from resources, the API and event handlers are logged through Logger.Corrente
 * instead of being thrown to the form.
 */
using Talsaria.Helpdesk.Agente.Interface.classes;
using Talsaria.Helpdesk.Dominio.Servico.Chamado;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Linguagem;
using Talsaria.Helpdesk.Model;
using System;
using System.Windows.Forms;

namespace Talsaria.Helpdesk.Agente.Interface
{
    public partial class dashboard : UserControl
    {
        /// <summary>
        /// Raised for every tile or number click; the args carry the filter the subscriber should
        /// apply.
        /// </summary>
        internal event EventHandler<ClickDashboardEventArgs> clicouNaDashboard; 

        public dashboard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every click goes through here. If no handler is attached, Invoke throws on the null
        /// delegate; that exception, like any a handler throws, is logged and the click is dropped.
        /// </summary>
        private void enviaEvento(object sender, ClickDashboardEventArgs args)
        {
            try
            {
                clicouNaDashboard.Invoke(sender, args);
            }            
            catch (Exception e)
            {
                Logger.Corrente.Erro(e);
            }
        }

        private void dashboard_Load(object sender, EventArgs e)
        {
            // Captions are set first, then counts. Both run synchronously on the UI thread during
            // Load, so slow API calls delay the control's first display.
            alteraTextosTela();
            carregaTotalChamados();          

            this.BringToFront();
        }

        /// <summary>
        /// Each tile and its overlaid number label send the same filter, so clicking either one
        /// behaves the same; the handlers below follow this pairing.
        /// </summary>
        private void btnMeusChamados_Click(object sender, EventArgs e)
        {
            enviaEvento(sender, new ClickDashboardEventArgs(FiltroChamado.MeusChamados));
        }

        private void btnAgAtendimento_Click(object sender, EventArgs e)
        {
            enviaEvento(sender, new ClickDashboardEventArgs(FiltroChamado.Aberto));
        }
        
        private void btnEmAtendimento_Click(object sender, EventArgs e)
        {
            enviaEvento(sender, new ClickDashboardEventArgs(FiltroChamado.EmAtendimento));
        }

        private void btnAgendados_Click(object sender, EventArgs e)
        {
            enviaEvento(sender, new ClickDashboardEventArgs(FiltroChamado.Agendado));
        }

        /// <summary>
        /// Finalizados has a tile but no number label, so only this handler raises
        /// FiltroChamado.Finalizado.
        /// </summary>
        private void btnFinalizados_Click(object sender, EventArgs e)
        {
            enviaEvento(sender, new ClickDashboardEventArgs(FiltroChamado.Finalizado));
        }

        private void meusChamadosText_Click(object sender, EventArgs e)
        {
            enviaEvento(sender, new ClickDashboardEventArgs(FiltroChamado.MeusChamados));
        }

        private void agAtendimentoText_Click(object sender, EventArgs e)
        {
            enviaEvento(sender, new ClickDashboardEventArgs(FiltroChamado.Aberto));
        }

        private void emAtendimentoText_Click(object sender, EventArgs e)
        {
            enviaEvento(sender, new ClickDashboardEventArgs(FiltroChamado.EmAtendimento));
        }

        private void agendadosText_Click(object sender, EventArgs e)
        {
            enviaEvento(sender, new ClickDashboardEventArgs(FiltroChamado.Agendado));
        }

        private void btnNaoAvaliados_Click(object sender, EventArgs e)
        {
            enviaEvento(sender, new ClickDashboardEventArgs(FiltroChamado.NaoAvaliados));
        }
        private void naoAvaliadosText_Click(object sender, EventArgs e)
        {
            enviaEvento(sender, new ClickDashboardEventArgs(FiltroChamado.NaoAvaliados));
        }

        private void alteraTextosTela()
        {
            // One try covers all assignments. If a resource lookup throws at, say, AGENDADOS, the
            // captions set before it keep their new text and the rest keep their designer text.
            try
            {
                txtDashboard.Text = Resources.DASHBOARD_TITULO;
                txtSubtituloDashboard.Text = Resources.DASHBOARD_SUBTITULO;
                btnAgAtendimento.LabelText = Resources.AG_ATENDIMENTO;
                btnAgendados.LabelText = Resources.AGENDADOS;
                btnEmAtendimento.LabelText = Resources.EM_ATENDIMENTO;
                btnFinalizados.LabelText = Resources.FINALIZADOS;
                btnMeusChamados.LabelText = Resources.MEUS_CHAMADOS;
                btnNaoAvaliados.LabelText = Resources.NAO_AVALIADOS;
            }
            catch (Exception e)
            {
                Logger.Corrente.Erro(e);
            }
        }

        private void carregaTotalChamados()
        {
            // Counters start at 0, so a failed API call still shows a number instead of the "..."
            // placeholder.
            int qtdAberto = 0;
            int qtdAgendadoAtendimento = 0;
            int qtdAtendimento = 0;
            int qtdAgendado = 0;
            int qtdNaoAvaliado = 0;
            try
            {
                // Each count uses its own ChamadoApi instance, and the calls run in order inside
                // one try. If the third call throws, qtdAberto and qtdAgendadoAtendimento keep
                // their fetched values and the remaining labels show 0.
                qtdAberto = new ChamadoApi().ObterQuantidadeAberto();
                qtdAgendadoAtendimento = new ChamadoApi().ObterQuantidadeAgendadoAtendimento();
                qtdAtendimento = new ChamadoApi().ObterQuantidadeAtendimento();
                qtdAgendado = new ChamadoApi().ObterQuantidadeAgendado();
                qtdNaoAvaliado = new ChamadoApi().ObterQuantidadeNaoAvaliados();
            }
            catch (Exception e)
            {
                Logger.Corrente.Erro(e);
            }

            // meusChamadosText gets the ObterQuantidadeAberto result and agAtendimentoText the
            // ObterQuantidadeAgendadoAtendimento result. These labels are assigned whether or not
            // the fetch succeeded.
            meusChamadosText.Text     = qtdAberto.ToString();
            agAtendimentoText.Text    = qtdAgendadoAtendimento.ToString();
            agendadosText.Text        = qtdAgendado.ToString();
            emAtendimentoText.Text    = qtdAtendimento.ToString();
            naoAvaliadosText.Text     = qtdNaoAvaliado.ToString();
        }
    }
}
