/*
 * Shows one ticket in a user control: the header with code, contact, categories, status and
 * technician, the list of follow-up entries, and a panel for posting a new follow-up with an
 * optional attachment or reopening a closed ticket. On Load it fills the header from the `chamado`
 * property, fetches the entries through ChamadoApi, records a view log, and then picks which
 * controls appear based on whether the ticket is closed. The `chamado` property must be set before
 * the control loads, since every step reads from it. Feedback messages take over the header strip
 * until `_timerMsg` ticks and restores it. Leaving the screen raises `voltou` with
 * `statusChamado`.
 */
using Bunifu.Framework;
using Bunifu.Framework.UI;
using Talsaria.Helpdesk.Agente.Interface.classes;
using Talsaria.Helpdesk.Dominio;
using Talsaria.Helpdesk.Dominio.Servico;
using Talsaria.Helpdesk.Dominio.Servico.Chamado;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Linguagem;
using Talsaria.Helpdesk.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Talsaria.Helpdesk.Agente.Interface
{
    public partial class detalhesChamado : UserControl
    {
        #region Atributos

        public BunifuCards bunifuCards1;

        /// <summary>
        /// Full path of the file chosen through the "Anexar" link; empty means no attachment. The
        /// save handler picks the `AdicionarLog` overload from it and clears it after a successful
        /// save.
        /// </summary>
        private string path_anexo = string.Empty;

        #endregion Atributos

        #region Propriedades

        /// <summary>
        /// Ticket being shown; Load, save, reopen and view logging all read its fields, so it must
        /// be non-null before Load.
        /// </summary>
        internal Chamado chamado { get; set; }

        /// <summary>
        /// Passed back unchanged inside the VoltaListaEventArgs raised by `voltou`.
        /// </summary>
        internal FiltroChamado statusChamado { get; set; }

        #endregion Propriedades

        #region Construtores

        /// <summary>
        /// Método construtor da classe
        /// </summary>
        public detalhesChamado()
        {
            InitializeComponent();
        }

        #endregion Construtores

        #region Eventos

        /// <summary>
        /// Evento de inicialização
        /// </summary>
        /// <param name="sender">Parâmetro padrão </param>
        /// <param name="e">Parâmetro padrão</param>
        private void detalhesChamado_Load(object sender, EventArgs e)
        {
            // Replaces the designer's placeholder captions with localized resource text before any
            // data is filled in.
            alteraTextosTela();
            // Cria o cabeçalho do chamado
            abasteceChamado();

            abasteceNomeContato();
            // Busca e cria os acompanhamentos do ticket;
            abasteceAcompanhamentos();

            // Failures here are only logged, so Load always goes on to configure the follow-up
            // controls.
            gravaLogVisualizacao();

            // For a closed ticket the panel is shown with only the reopen button in it. Otherwise
            // the panel stays hidden until "Novo Acompanhamento" is clicked. That button sits
            // inside the panel's area (y 86 against the panel's 79–169), so it is brought to
            // front.
            if (this.chamado.status_id == StatusChamado.Fechado)
            {
                this._txtNome.Visible = false;
                this._txtNomeAcompanhamento.Visible = false;
                this._txtAcompanhamento.Visible = false;
                this._btnSalvarAcompanhamento.Visible = false;
                this._btnNovoAcompanhamento.Visible = false;
                this.linkLabel1.Visible = false;
                this._btnReabrirChamado.Visible = true;
                this._btnReabrirChamado.Enabled = true;
                this._panAcompanhamento.Visible = true;
            }
            else
            {
                this._btnNovoAcompanhamento.BringToFront();
                this._txtNome.Visible = true;
                this._txtNomeAcompanhamento.Visible = true;
                this._txtNomeAcompanhamento.Enabled = true;
                this._txtAcompanhamento.Visible = true;
                this._txtAcompanhamento.Enabled = true;
                this._btnSalvarAcompanhamento.Visible = true;
                this._btnSalvarAcompanhamento.Enabled = true;
                this._btnNovoAcompanhamento.Visible = true;
                this._btnNovoAcompanhamento.Enabled = true;
                this.linkLabel1.Visible = true;
                this._btnReabrirChamado.Visible = false;
            }

            // Raises this control above its siblings in the parent container.
            this.BringToFront();
        }

        private void gravaLogVisualizacao()
        {
            try
            {
                new ChamadoApi().GravarLogVisualizacao(this.chamado.id);
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }
        }

        private void _btnSalvarAcompanhamento_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks connectivity first, so an offline save shows a warning and never calls
                // the API.
                if (!MetodosGlobais.IsInternet())
                {
                    msgAlerta(Resources.MSG_SEM_CONEXAO, Color.DarkOrange, tipoMsg.alerta);
                    return;
                }

                // Both fields are trimmed before the test, so text made only of spaces counts as
                // empty.
                if (this._txtAcompanhamento.Text.Trim() == string.Empty || this._txtNomeAcompanhamento.Text.Trim() == string.Empty)
                {
                    msgAlerta(Resources.MSG_PREENCHA_CAMPOS, Color.DarkOrange, tipoMsg.alerta);
                    return;
                }
                else
                {
                    ChamadoLog chamadoLog = new ChamadoLog();

                    chamadoLog.chamado_id = this.chamado.id;
                    chamadoLog.contato = this._txtNomeAcompanhamento.Text;
                    chamadoLog.observacao = this._txtAcompanhamento.Text;
                    chamadoLog.log_tipo_id = TipoLog.Acompanhamento;

                    // Picks the overload that takes a file path only when an attachment was
                    // chosen.
                    ChamadoLogResponse resposta = this.path_anexo != string.Empty
                                                ? new ChamadoApi().AdicionarLog(chamadoLog, this.path_anexo)
                                                : new ChamadoApi().AdicionarLog(chamadoLog);

                    // Only status code 200 counts as success. Any other code shows the error
                    // banner and keeps the typed text and the chosen attachment.
                    if (resposta.status_code == 200)
                    {
                        msgAlerta(Resources.MSG_SUCESSO_ACOMPANHAMENTO, Color.Green, tipoMsg.sucesso);

                        // Only the entry text is cleared. The name field keeps its value for the
                        // next follow-up.
                        this._txtAcompanhamento.Clear();

                        // Reloads the whole list from the server so the new entry appears.
                        abasteceAcompanhamentos();

                        this._txtAcompanhamento.Select();

                        // The synchronous variants finish hiding the panel before the button is
                        // shown again.
                        transition.HideSync(this._panAcompanhamento, false, null);
                        transition.ShowSync(this._btnNovoAcompanhamento, false, null);

                        // Returns the link to its plain caption so the next follow-up starts
                        // without an attachment.
                        if (this.path_anexo != string.Empty)
                        {
                            this.linkLabel1.Text = Resources.LBL_ANEXAR;
                            this.path_anexo = string.Empty;
                        }
                    }
                    else
                    {
                        msgAlerta(Resources.MSG_ERRO_ACOMPANHAMENTO, Color.Red, tipoMsg.erro);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the API calls, is shown in the header banner
                // instead of propagating.
                this.msgAlerta(ex.Message, Color.Red, tipoMsg.erro);
            }
        }

        private void _timerMsg_Tick(object sender, EventArgs e)
        {
            limpaMsgAlerta();
        }

        /// <summary>
        /// Makes every header control visible, which includes the alert label and icon, and then
        /// hides those two again. The order matters: reversing it would leave them showing. It also
        /// disables the timer so it does not keep firing.
        /// </summary>
        private void limpaMsgAlerta()
        {
            foreach (Control elemento in this._titutloDetalhes.Controls)
            {
                elemento.Visible = true;
            }

            this._titutloDetalhes.BackColor = Color.FromArgb(217, 225, 238);

            this._lblAlerta.Visible = false;
            this._lblAlerta.ForeColor = Color.Black;

            this._imgAlerta.Visible = false;

            this._timerMsg.Enabled = false;
        }

        private enum tipoMsg
        {
            erro,
            alerta,
            sucesso
        }

        /// <summary>
        /// Hides every header child and colors the strip with `cor`, then shows only the label and
        /// an icon chosen by `tipo`. Enabling the timer means `limpaMsgAlerta` runs on the next
        /// tick.
        /// </summary>
        private void msgAlerta(string msg, Color cor, tipoMsg tipo)
        {
            foreach (Control elemento in this._titutloDetalhes.Controls)
            {
                elemento.Visible = false;
            }

            this._titutloDetalhes.BackColor = cor;

            this._lblAlerta.Visible = true;
            this._lblAlerta.Text = msg;
            this._lblAlerta.ForeColor = Color.White;

            this._imgAlerta.Visible = true;

            if (tipo == tipoMsg.sucesso)
            {
                this._imgAlerta.Image = Properties.Resources.icone_certo;
            }

            if (tipo == tipoMsg.alerta)
            {
                this._imgAlerta.Image = Properties.Resources.icone_alerta;
            }

            if (tipo == tipoMsg.erro)
            {
                this._imgAlerta.Image = Properties.Resources.ic_error_white_48dp_1x;
            }

            this._timerMsg.Enabled = true;
        }

        #endregion Eventos

        #region Métodos

        /// <summary>
        /// Evento para voltar a página anterior
        /// </summary>
        /// <param name="sender">Parâmetro padrão</param>
        /// <param name="e">Parâmetro padrão</param>
        internal void voltaPagina(object sender, EventArgs e)
        {
            try
            {
                // Any exception thrown while raising `voltou`, including one from a handler, is
                // logged rather than shown.
                voltou(sender, new VoltaListaEventArgs(this.statusChamado));
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }
        }

        internal event EventHandler<VoltaListaEventArgs> voltou;

        #endregion Métodos

        private void btnVoltar_Click(object sender, EventArgs e)
        {
            voltaPagina(sender, e);
        }

        private void bunifuFlatButton1_Click(object sender, EventArgs e)
        {
            // Animated swap that reveals the entry panel in place of the button, then puts the
            // cursor in the text box.
            transition.Hide(this._btnNovoAcompanhamento, false);
            transition.Show(this._panAcompanhamento, false);
            this._txtAcompanhamento.Select();
        }

        /// <summary>
        /// Fills the header with the ticket the list handed over; nothing is fetched here.
        /// </summary>
        private void abasteceChamado()
        {
            this._codChamado.Text               = "#" + this.chamado.codigo;
            this._lblNomeContato.Text           = this.chamado.nome_contato;
            this._lblCategoriaPrimaria.Text     = this.chamado.categoria_primaria;
            this._lblCategoriaSecundaria.Text   = this.chamado.categoria_secundaria;
            // Status text comes from TextoStatusChamado rather than from a field on the ticket.
            this._lblStatus.Text                = TextoStatusChamado.Obter(this.chamado.status_id);
            this._lblTecnico.Text               = this.chamado.tecnico;
        }

        private void abasteceNomeContato()
        {
            // Pre-fills the author name with the contact name from the current configuration. The
            // user can still edit it.
            this._txtNomeAcompanhamento.Text = Configuracao.Corrente.NomeContato;
        }

        private void abasteceAcompanhamentos()
        {
            // The panel is cleared first, so reloading after a save does not duplicate entries.
            this._panelAcompanhamentos.Controls.Clear();

            List<Model.Log> logs = new ChamadoApi().BuscarLogs(this.chamado.id);

            foreach (Model.Log item in logs)
            {
                acompanhamento control = new acompanhamento(item);

                // In WinForms, the most recently added Top-docked control docks above the earlier
                // ones, so the last log returned ends up at the top of the panel.
                control.Dock = DockStyle.Top;

                this._panelAcompanhamentos.Controls.Add(control);
            }
        }

        private void alteraTextosTela()
        {
            this.txtCategoriaPrimaria.Text          = Resources.CATEGORIA_PRIMARIA;
            this.txtCategoriaSecundaria.Text        = Resources.CATEGORIA_SECUNDARIA;
            this.txtContato.Text                    = Resources.CONTATO;
            this._txtNome.Text                      = Resources.NOME;
            this.txtStatus.Text                     = Resources.STATUS;
            this.txtTecnico.Text                    = Resources.TECNICO;
            this._btnNovoAcompanhamento.Text        = Resources.BTN_NOVO_ACOMPANHAMENTO;
            this._btnSalvarAcompanhamento.Text      = Resources.BTN_SALVAR;
            this._btnReabrirChamado.Text            = Resources.FR_REABRIR_CHAMADO;
        }

        private void btn_reabrir_Click(object sender, EventArgs e)
        {
            // The reopen form is shown modeless. When it raises `reabriu`, this control returns to
            // the list through `voltaPagina`.
            frReabrir FormReabrir = new frReabrir(this.chamado);
            FormReabrir.reabriu += new EventHandler<EventArgs>(this.FormReabrir_reabriu);
            FormReabrir.Show();
        }

        private void FormReabrir_reabriu(object sender, EventArgs e)
        {
            this.voltaPagina(sender, e);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Single selection keeps `FileName` as the one attachment path.
                this._anexoAcompanhamento.Multiselect = false;

                DialogResult result = this._anexoAcompanhamento.ShowDialog();

                if (result == DialogResult.OK)
                {
                    // Verifica o tamanho do arquivo
                    Int64 LengthBigger = new FileInfo(this._anexoAcompanhamento.FileName).Length;

                    // The limit is 10,000,000 bytes. A file of 10,000,001 bytes is rejected and
                    // `path_anexo` keeps its previous value.
                    if (LengthBigger > 10000000) // 10 MB
                    {
                        MessageBox.Show(this, Resources.EXCEDER_10_MB);
                        return;
                    }

                    this.path_anexo = this._anexoAcompanhamento.FileName;

                    // Long names are cut to 30 characters. A 45-character name shows its first 30,
                    // while a 12-character name shows in full.
                    this.linkLabel1.Text        = "Anexo: " + (this._anexoAcompanhamento.SafeFileName.Length >= 30 ? this._anexoAcompanhamento.SafeFileName.Substring(0, 30) : this._anexoAcompanhamento.SafeFileName);
                    // The red link color marks that an attachment is pending for the next save.
                    this.linkLabel1.LinkColor = Color.Red;
                }
            }
            catch (Exception ex)
            {
                // Errors such as a file that cannot be read for its size are logged and also shown
                // in a dialog.
                Logger.Corrente.Erro (ex);
                MessageBox.Show(this, ex.Message, Resources.MSG_ERRO, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
