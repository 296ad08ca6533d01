/*
 * Shows a paged, read-only grid of tickets fetched from ChamadoApi, with the kind of listing
 * chosen by statusChamado. On Load it sets the header texts, copies statusChamado into _filtro and
 * loads page 1. Every load, whether from Load, the four paging buttons or the return from the
 * rating dialog, goes through CarregaTabelaMeusChamados, which fetches, updates the paging state,
 * refreshes the label and buttons, and rebinds the grid. Double-clicking a row either opens the
 * rating dialog or raises selecionouChamado, and the back button raises voltou.
 */
using Bunifu.Framework.UI;
using Talsaria.Helpdesk.Agente.Interface.classes;
using Talsaria.Helpdesk.Dominio.Servico;
using Talsaria.Helpdesk.Dominio.Servico.Chamado;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Linguagem;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Talsaria.Helpdesk.Agente.Interface
{
    public partial class listagemChamados : UserControl
    {
        private Filtro _filtro = new Filtro();
        /// <summary>
        /// Both page fields are overwritten from the server's paginate data on each fetch, not from
        /// the page that was requested, so the paging buttons compare against what the API
        /// reported.
        /// </summary>
        private int current_page = 1;
        private int last_page = 1;
        /// <summary>
        /// Sent to the API on every fetch together with the page number.
        /// </summary>
        private int total_registros = 14;

        /// <summary>
        /// Must be set before Load, because it is copied into _filtro only once, at load time.
        /// </summary>
        public FiltroChamado statusChamado { get; set; }

        public listagemChamados()
        {
            InitializeComponent();
        }

        private void listagemChamados_Load(object sender, EventArgs e)
        {
            alteraTextosTela();
            _filtro.filtro_status = statusChamado;
            CarregaTabelaMeusChamados(1);
            BringToFront();
        }

        private void _btnPrimeiro_Click(object sender, EventArgs e)
        {
            if (current_page != 1)
            {
                CarregaTabelaMeusChamados(1);
            }
        }

        private void _btnAnterior_Click(object sender, EventArgs e)
        {
            if (current_page != 1)
            {
                CarregaTabelaMeusChamados(current_page - 1);
            }
        }

        private void _btnUltimo_Click(object sender, EventArgs e)
        {
            if (last_page != current_page)
            {
                CarregaTabelaMeusChamados(last_page);
            }
        }

        private void _btnProximo_Click(object sender, EventArgs e)
        {
            if (current_page != last_page)
            {
                CarregaTabelaMeusChamados(current_page + 1);
            }
        }

        private void _gridListagemChamados_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            var grid = (DataGridView)sender;

            if (grid == null)
                return;

            if (grid.CurrentRow != null)
            {
                var linha = grid.CurrentRow;
                // The hidden "chamado" column still holds the full Chamado object placed there by
                // MontaListaGrid, so hiding it does not lose the value.
                Chamado chamado = (Chamado)linha.Cells["chamado"].Value;

                if (statusChamado == FiltroChamado.NaoAvaliados)
                {
                    // The dialog is modal. After it closes, the list reloads from page 1 and the
                    // method returns, so selecionouChamado is not raised for these tickets.
                    var janelaAvaliacao = new frAvaliar(chamado);

                    janelaAvaliacao.ShowDialog();
                    CarregaTabelaMeusChamados(1);

                    return;
                }

                clicaChamado(sender, new ClickChamadoEventArgs(chamado, statusChamado));
            }
        }

        private void clicaChamado(object sender, ClickChamadoEventArgs e)
        {
            try
            {
                // With no subscriber the event is null and Invoke throws, and the catch only logs
                // it.
                selecionouChamado.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }
        }

        internal event EventHandler<EventArgs> voltou;
        internal event EventHandler<ClickChamadoEventArgs> selecionouChamado;

        private void voltaPagina(object sender, EventArgs e)
        {
            try
            {
                voltou.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }
        }

        private void MontaPaginacao(Paginate paginate)
        {
            String txtPaginacao = Resources.PAGINACAO;

            // The upper bound is clamped to the total. For example, from 15, to 28 and total 20
            // give "15", "20", "20".
            txtPaginacao = String.Format(txtPaginacao
                , paginate.from
                , paginate.to < paginate.total ? paginate.to : paginate.total
                , paginate.total);

            _lblDispalyPaginacao.Text = txtPaginacao;

            // When there are no records, all four buttons are disabled and the page checks below
            // are skipped.
            if (paginate.total == 0)
            {
                _btnPrimeiro.Enabled = false;
                _btnAnterior.Enabled = false;
                _btnProximo.Enabled = false;
                _btnUltimo.Enabled = false;
                return;
            }

            if (current_page == 1)
            {
                _btnPrimeiro.Enabled = false;
                _btnAnterior.Enabled = false;
            }
            else
            {
                _btnPrimeiro.Enabled = true;
                _btnAnterior.Enabled = true;
            }

            // With a single page, current_page and last_page are both 1, so this check and the one
            // above disable all four buttons.
            if (current_page == last_page)
            {
                _btnProximo.Enabled = false;
                _btnUltimo.Enabled = false;
            }
            else
            {
                _btnProximo.Enabled = true;
                _btnUltimo.Enabled = true;
            }
        }

        private void CarregaTabelaMeusChamados(int pagina)
        {
            // buscaChamados must run first because it updates current_page and last_page, which
            // MontaPaginacao reads.
            ListaChamado listaChamado = buscaChamados(pagina);
            MontaPaginacao(listaChamado.meta.paginate);

            List<ChamadoGrid> chamados = MontaListaGrid(listaChamado.lista);

            carregaGrid(chamados);
        }

        private void btnVoltar_Click_1(object sender, EventArgs e)
        {
            voltaPagina(sender, e);
        }

        private ListaChamado buscaChamados(int pagina)
        {
            // is_externo is reset before every fetch. Only the Listar branch uses _filtro.
            _filtro.is_externo = false;

            ListaChamado chamados = new ListaChamado();

            if (statusChamado == FiltroChamado.NaoAvaliados)
            {
                // Tickets not yet rated use a separate endpoint that ignores _filtro.
                chamados = new ChamadoApi().ListarNaoAvaliados(true, "id", true, total_registros, pagina);
            }
            else
            {
                chamados = new ChamadoApi().Listar(_filtro, true, "id", true, total_registros, pagina);
            }

            current_page = chamados.meta.paginate.current_page;
            last_page = chamados.meta.paginate.last_page;

            return chamados;
        }

        /// <summary>
        /// One grid row per ticket, in the order the API returned them; the ticket itself rides
        /// along in the hidden "chamado" column.
        /// </summary>
        private List<ChamadoGrid> MontaListaGrid(List<Chamado> lista)
        {
            List<ChamadoGrid> chamados = new List<ChamadoGrid>();
            foreach (Chamado chamado in lista)
            {
                chamados.Add(new ChamadoGrid
                {
                    id = chamado.id,
                    ticket = chamado.codigo,
                    categoria1 = chamado.categoria_primaria,
                    categoria2 = chamado.categoria_secundaria,
                    tecnico = chamado.tecnico,
                    status = TextoStatusChamado.Obter(chamado.status_id),
                    data = chamado.data_criacao,
                    chamado = chamado
                });
            }

            return chamados;
        }

        private void carregaGrid(List<ChamadoGrid> list)
        {
            var bindingList = new BindingList<ChamadoGrid>(list);
            var source = new BindingSource(bindingList, null);
            // Setting DataSource regenerates the columns from ChamadoGrid's properties. The id and
            // chamado columns therefore have to be hidden again after each rebind.
            _gridListagemChamados.DataSource = source;

            _gridListagemChamados.Columns["id"].Visible = false;
            _gridListagemChamados.Columns["chamado"].Visible = false;
        }

        private void alteraTextosTela()
        {
            txtMeusChamados.Text = Resources.MEUS_CHAMADOS;
            txtSubtituloMeusChamados.Text = Resources.MEUS_CHAMADOS_SUBTITULO;
        }
    }
}
