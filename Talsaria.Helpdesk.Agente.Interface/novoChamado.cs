/*
 * A ticket-creation panel for the helpdesk agent. On load it fills the captions from localized
 * resources, fills the contact fields from the stored configuration, and asks the ticket API
 * whether this device may open tickets and whether categories apply. Primary categories are
 * fetched only on the first mouse hover over their combo box, and each primary selection reloads
 * the secondary list. Submitting checks the fields in a fixed order, sends the ticket with the
 * optional attachment path through ChamadoApi, shows the result in the title banner, raises
 * criouChamado on success and saves changed contact data back to the configuration.
 */
using Talsaria.Helpdesk.Agente.Interface.classes;
using Talsaria.Helpdesk.Dominio;
using Talsaria.Helpdesk.Dominio.Servico.Categoria;
using Talsaria.Helpdesk.Dominio.Servico.Chamado;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Infraestrutura.Web;
using Talsaria.Helpdesk.Linguagem;
using Talsaria.Helpdesk.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Talsaria.Helpdesk.Agente.Interface
{
    public partial class novoChamado : UserControl
    {
        /// <summary>
        /// Raised after the API reports success, carrying the ticket code and the success message,
        /// so the hosting window can react to the new ticket.
        /// </summary>
        internal event EventHandler<ChamadoCriadoEventArgs> criouChamado;
        /// <summary>
        /// Full path of the chosen attachment, or string.Empty when there is none; it is passed to
        /// ChamadoApi.Adicionar on submit and reset by the remove button or after a successful
        /// submit.
        /// </summary>
        string path_anexo = string.Empty;
        /// <summary>
        /// Flag that the disable timer copies into the Enabled state of the three bottom buttons on
        /// each tick; submit sets it true before calling the API and false when it finishes.
        /// </summary>
        private bool desabiltaBotao = false;
        /// <summary>
        /// Set from the server's categorization settings; when true, submit rejects a ticket whose
        /// primary or secondary combo still shows the placeholder at index 0. Any category load
        /// error resets it to false.
        /// </summary>
        private bool categorizacao_obrigatoria;
        /// <summary>
        /// Becomes true only after primary categories are fetched and bound, so the hover handler
        /// fetches them once; a failed fetch leaves it false and the next hover retries.
        /// </summary>
        private bool buscou_categorias = false;

        public novoChamado()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: captions first, then contact data, then the categorization check, which
        /// may disable the whole form and overwrite the banner.
        /// </summary>
        private void novoChamado_Load_1(object sender, EventArgs e)
        {
            alteraTextosTela();
            carregaCamposTela();
            verificaCategorizacao();
            this.BringToFront();
        }

        /// <summary>
        /// Also called by the Enter key in the name, e-mail and phone fields. The checks run in
        /// this order and stop at the first failure, showing an orange banner: connectivity,
        /// subject, description, contact name, e-mail, then categories when they are required.
        /// </summary>
        private void _btnCriaChamado_Click(object sender, EventArgs e)
        {
            try
            {
                if (!MetodosGlobais.IsInternet())
                {
                    msgAlerta(Resources.MSG_SEM_CONEXAO, Color.DarkOrange, tipoMsg.alerta);
                    return;
                }

                // The subject is trimmed before counting, so 1 to 50 visible characters pass; 51
                // fail here and an empty or blank subject fails in the next check.
                if (textAssunto.Text.Trim().Length > 50)
                {
                    msgAlerta(Resources.MSG_ASSUNTO_MAX, Color.DarkOrange, tipoMsg.alerta);
                    textAssunto.Select();
                    return;
                }

                if (textAssunto.Text.Trim().Length <= 0)
                {
                    msgAlerta(Resources.MSG_ASSUNTO, Color.DarkOrange, tipoMsg.alerta);
                    textAssunto.Select();
                    return;
                }

                // The description must be longer than ten characters after trimming: "0123456789"
                // (10) is rejected, "0123456789A" (11) is accepted.
                if (textDescChamado.Text.Trim().Length <= 10)
                {
                    msgAlerta(Resources.MSG_CARACTERES, Color.DarkOrange, tipoMsg.alerta);
                    textDescChamado.Select();
                    return;
                }

                // The name is not trimmed, so a name of only spaces passes. The phone field is
                // never checked.
                if (textNomeContato.Text.Length <= 0)
                {
                    msgAlerta(Resources.MSG_NOME, Color.DarkOrange, tipoMsg.alerta);
                    return;
                }

                if (!Email.RetornarValido(textEmail.Text))
                {
                    msgAlerta(Resources.MSG_EMAIL, Color.DarkOrange, tipoMsg.alerta);
                    return;
                }

                if (categorizacao_obrigatoria)
                {
                    // Index 0 in both combo boxes is the placeholder item with id -1 inserted when
                    // each list is bound.
                    if (_dropCatPrimaria.SelectedIndex == 0 || _dropCatSecundaria.SelectedIndex == 0)
                    {
                        msgAlerta(Resources.MSG_CATEGORIAS, Color.DarkOrange, tipoMsg.alerta);
                        return;
                    }
                }

                desabiltaBotao = true;
                _timerDesbilitaBotao.Enabled = true;

                var chamado = new Model.Chamado();
                chamado.email_conferencia = textEmail.Text;
                chamado.nome_contato = textNomeContato.Text;
                chamado.assunto = textAssunto.Text;
                chamado.descricao = textDescChamado.Text;
                chamado.chamado_origem_id = ChamadoOrigem.Interface;
                chamado.telefone = textTelefone.Text;
                try
                {
                    // Categories are attached only when both selected ids differ from the
                    // placeholder's -1; otherwise the ticket is sent uncategorized. Errors while
                    // reading the ids are logged and do not stop the submit.
                    if (_dropCatPrimaria.SelectedValue != null)
                    {
                        var categoriaPrimariaSelecionada = Convert.ToInt32(_dropCatPrimaria.SelectedValue);
                        var categoriaSecundariaSelecionada = Convert.ToInt32(_dropCatSecundaria.SelectedValue);
                        if (categoriaPrimariaSelecionada != -1 && categoriaSecundariaSelecionada != -1)
                        {
                            chamado.categoria_primaria_id = categoriaPrimariaSelecionada;
                            chamado.categoria_secundaria_id = categoriaSecundariaSelecionada;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Corrente.Erro(ex);
                }
                ChamadoResponse ChamadoResponse = new ChamadoApi().Adicionar(chamado, path_anexo);

                // An error_code of "0" means the ticket was created; any other code is logged with
                // its message and the server's message is shown in red.
                if (ChamadoResponse.error_code == "0")
                {
                    msgAlerta($"{Resources.MSG_NOVO_CHAMADO}\nTicket #{ChamadoResponse.chamado.codigo}", Color.Green, tipoMsg.sucesso);
                    enviaEnvento(sender, new ChamadoCriadoEventArgs($"Ticket #{ChamadoResponse.chamado.codigo}", Resources.MSG_NOVO_CHAMADO));

                    // After success only the subject, description, categories and attachment are
                    // reset; the contact fields keep their values for the next ticket. Setting the
                    // primary index to 0 fires its SelectedIndexChanged handler, which rebinds the
                    // secondary list to the placeholder alone.
                    textDescChamado.Clear();
                    textAssunto.Text = "";
                    if (_dropCatPrimaria.Items.Count > 0)
                    {
                        _dropCatPrimaria.SelectedIndex = 0;
                    }

                    if (path_anexo != string.Empty)
                    {
                        path_anexo = string.Empty;
                        btnAnexarArquivo.Enabled = true;
                        _btnRemoveFile.Visible = false;
                        panel2.Visible = false;
                    }

                    AtualizarConfiguracaoSeNecessario(textNomeContato.Text, textEmail.Text, textTelefone.Text);                        
                }
                else
                {
                    Logger.Corrente.Info($"{ChamadoResponse.error_code} - {ChamadoResponse.error_message}");
                    msgAlerta(ChamadoResponse.error_message, Color.Red, tipoMsg.erro);
                }
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
                msgAlerta(ex.Message, Color.Red, tipoMsg.erro);
            }

            // Reached after success, after a server error and after an exception caught above; the
            // early returns from validation exit before the flag is set.
            desabiltaBotao = false;
            _timerDesbilitaBotao.Enabled = false;
        }

        /// <summary>
        /// Saves the contact data only when a stored value is blank or does not contain the new
        /// one. Each test uses Contains, so with a stored name "Maria Silva" a new name "Maria"
        /// counts as unchanged; if all three are unchanged nothing is written.
        /// </summary>
        private void AtualizarConfiguracaoSeNecessario(string nomeContato, string email, string telefone)
        {
            var atualizar = false;

            if (string.IsNullOrWhiteSpace(Configuracao.Corrente.NomeContato) || !Configuracao.Corrente.NomeContato.Contains(nomeContato))
            {
                atualizar = true;
            }

            if (string.IsNullOrWhiteSpace(Configuracao.Corrente.Email) || !Configuracao.Corrente.Email.Contains(email))
            {
                atualizar = true;
            }

            if (string.IsNullOrWhiteSpace(Configuracao.Corrente.Telefone) || !Configuracao.Corrente.Telefone.Contains(telefone))
            {
                atualizar = true;
            }

            if (!atualizar)
                return;

            Configuracao.Corrente.AdicionarOuAtualizarParametrosChamado(nomeContato, email, telefone);           
        }
       
        /// <summary>
        /// Clears the description, then hides and minimizes the hosting window rather than closing
        /// it, so the form and its other field values survive until it is shown again.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            limparSelecao();
            var frm = (Form)this.TopLevelControl;
            frm.Visible = false;
            frm.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The message timer's interval is 10000 ms, so each banner from msgAlerta reverts to the
        /// title about ten seconds after it appears.
        /// </summary>
        private void _timerMsg_Tick(object sender, EventArgs e)
        {
            limpaMsgAlerta();
        }

        /// <summary>
        /// Attachments are limited to 10,000,000 bytes; a 10,000,001-byte file shows the size
        /// message and leaves any current attachment unchanged.
        /// </summary>
        private void btnAnexarArquivo_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = _anexoChamado.ShowDialog();
                if (result == DialogResult.OK)
                {
                    FileInfo fileInfo = new FileInfo(_anexoChamado.FileName);
                    long bytes = fileInfo.Length;

                    if (bytes > 10000000)
                    {
                        MessageBox.Show(this, Resources.EXCEDER_10_MB);
                    }
                    else
                    {
                        // Only one file can be attached: the attach button stays disabled until
                        // the file is removed or the ticket is created.
                        path_anexo = _anexoChamado.FileName;
                        _btnRemoveFile.Visible = true;
                        panel2.Visible = true;
                        btnAnexarArquivo.Enabled = false;
                        textNomeArquivo.Text = _anexoChamado.SafeFileName;
                        toolTip1.SetToolTip(textNomeArquivo, _anexoChamado.SafeFileName);
                        toolTip1.SetToolTip(imgArquivo, _anexoChamado.SafeFileName);

                        textDescChamado.Select();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
                MessageBox.Show(this, ex.Message, Resources.MSG_ERRO, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void _btnRemoveFile_Click(object sender, EventArgs e)
        {
            path_anexo = string.Empty;
            _btnRemoveFile.Visible = false;
            btnAnexarArquivo.Enabled = true;
            panel2.Visible = false;
        }

        /// <summary>
        /// Enter in this field submits the ticket as if the create button had been clicked.
        /// </summary>
        private void textNomeContato_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)(Keys.Return))
            {
                this._btnCriaChamado_Click(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Enter in the e-mail field submits the ticket.
        /// </summary>
        private void textEmail_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)(Keys.Return))
            {
                this._btnCriaChamado_Click(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Enter in the phone field submits the ticket.
        /// </summary>
        private void textTelefone_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)(Keys.Return))
            {
                this._btnCriaChamado_Click(sender, new EventArgs());
            }
        }
        private void _timerDesbilitaBotao_Tick(object sender, EventArgs e)
        {
            _btnCriaChamado.Enabled = desabiltaBotao;
            btnAnexarArquivo.Enabled = desabiltaBotao;
            btnCancelar.Enabled = desabiltaBotao;
        }

        private void limparSelecao()
        {
            textDescChamado.Text = string.Empty;
            textDescChamado.Select();
        }

        /// <summary>
        /// Fills the contact fields from the stored configuration, which submit updates after each
        /// successful ticket; errors are only logged.
        /// </summary>
        private void carregaCamposTela()
        {
            try
            {
                textNomeContato.Text = Configuracao.Corrente.NomeContato;
                textEmail.Text = Configuracao.Corrente.Email;
                textTelefone.Text = Configuracao.Corrente.Telefone;
                textDescChamado.Select();
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }
        }

        /// <summary>
        /// Chooses the banner icon in msgAlerta; the colour is passed separately by each caller.
        /// </summary>
        enum tipoMsg { erro, alerta, sucesso }

        /// <summary>
        /// Replaces the title and subtitle with a coloured banner showing the message and an icon
        /// for its type, then starts the message timer that later calls limpaMsgAlerta.
        /// </summary>
        private void msgAlerta(string msg, Color cor, tipoMsg tipo)
        {
            txtNovoChamado.Visible = false;
            txtSubtituloNovoChamado.Visible = false;
            titleDash.BackColor = cor;
            _lblAlerta.Visible = true;
            _lblAlerta.Text = msg;
            _lblAlerta.ForeColor = Color.White;
            _imgAlerta.Visible = true;

            if (tipo == tipoMsg.sucesso)
            {
                _imgAlerta.Image = Properties.Resources.icone_certo;
            }

            if (tipo == tipoMsg.alerta)
            {
                _imgAlerta.Image = Properties.Resources.icone_alerta;
            }

            if (tipo == tipoMsg.erro)
            {
                _imgAlerta.Image = Properties.Resources.ic_error_white_48dp_1x;
            }

            _timerMsg.Enabled = true;
        }

        /// <summary>
        /// Restores the title panel to the same background colour set in the designer and stops the
        /// timer so the reset runs once.
        /// </summary>
        private void limpaMsgAlerta()
        {
            txtNovoChamado.Visible = true;
            txtSubtituloNovoChamado.Visible = true;
            titleDash.BackColor = Color.FromArgb(217, 225, 238);
            _lblAlerta.Visible = false;
            _lblAlerta.ForeColor = Color.Black;
            _imgAlerta.Visible = false;
            _timerMsg.Enabled = false;
        }

        /// <summary>
        /// Any exception from the criouChamado invocation is logged and not rethrown, so the
        /// success path of submit still clears the form.
        /// </summary>
        private void enviaEnvento(object sender, ChamadoCriadoEventArgs e)
        {
            try
            {
                criouChamado(sender, e);
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }
        }

        /// <summary>
        /// Replaces the designer's fixed captions with localized resource strings; a failure is
        /// logged and leaves the designer text.
        /// </summary>
        private void alteraTextosTela()
        {
            try
            {
                txtNovoChamado.Text = Resources.NOVO_CHAMADO;
                txtSubtituloNovoChamado.Text = Resources.NOVO_CHAMADO_SUBTITULO;
                lblDescricaoChamado.Text = Resources.NOVO_CHAMADO_DESCRICAO;
                lblContato.Text = Resources.NOVO_CHAMADO_CONTATO;
                lblEmail.Text = Resources.NOVO_CHAMADO_EMAIL;
                lblOpcional.Text = Resources.NOVO_CHAMADO_OPCIONAL;
                lblTelefone.Text = Resources.NOVO_CHAMADO_TELEFONE;
                lblAssunto.Text = Resources.LBL_ASSUNTO;
                btnAnexarArquivo.Text = Resources.BTN_ANEXAR;
                btnCancelar.Text = Resources.BTN_CANCELAR;
                _btnCriaChamado.Text = Resources.BTN_CRIAR_CHAMADO;
                _lblCatPrimaria.Text = Resources.CATEGORIA_PRIMARIA;
                _lblCatSecundaria.Text = Resources.CATEGORIA_SECUNDARIA;


            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }
        }

        /// <summary>
        /// A null categorization response leaves the form as designed: categories hidden and not
        /// required. When the device may not open tickets, the form is locked and the category
        /// settings are not applied.
        /// </summary>
        private void verificaCategorizacao()
        {
            try
            {
                var categorizacao = new ChamadoApi().ObterCategorizacao();

                if (categorizacao is null)
                {
                    return;
                }

                if (!categorizacao.pode_abrir_chamado_dispositivo)
                {
                    boqueiaAberturaChamado();
                    return;
                }
                
                _dropCatPrimaria.Visible = categorizacao.pode_categorizar_chamado;
                _dropCatSecundaria.Visible = categorizacao.pode_categorizar_chamado;
                _lblCatPrimaria.Visible = categorizacao.pode_categorizar_chamado;
                _lblCatSecundaria.Visible = categorizacao.pode_categorizar_chamado;

                if (categorizacao.pode_categorizar_chamado)
                {
                    categorizacao_obrigatoria = categorizacao.obrigatorio;

                    // The primary list starts with only the placeholder; the real categories are
                    // loaded on the first hover over the combo box.
                    var lista = new List<CategoriaPrimaria>();
                    lista.Insert(0, new CategoriaPrimaria { id = -1, text = Resources.SELECIONE_CATEGORIA });
                    var listaCategoriaPrimaria = lista.Select(categoriaPrimaria => new
                    {
                        id = categoriaPrimaria.id,
                        text = categoriaPrimaria.text
                    }).ToList();
                    _dropCatPrimaria.ValueMember = "Id";
                    _dropCatPrimaria.DisplayMember = "Text";
                    _dropCatPrimaria.DataSource = listaCategoriaPrimaria;
                }
            }
            catch (Exception ex)
            {
                categorizacao_obrigatoria = false;
                msgAlerta(ex.Message, Color.Red, tipoMsg.erro);
                Logger.Corrente.Erro(ex);
            }
        }

        /// <summary>
        /// Disables every input and the create and attach buttons, then stops the message timer so
        /// the permission banner stays visible instead of reverting after ten seconds.
        /// </summary>
        private void boqueiaAberturaChamado()
        {
            try
            {
                _btnCriaChamado.Enabled = false;
                btnAnexarArquivo.Enabled = false;
                textDescChamado.Enabled = false;
                textEmail.Enabled = false;
                textNomeContato.Enabled = false;
                textAssunto.Enabled = false;
                textTelefone.Enabled = false;
                textAssunto.Enabled = false;
                msgAlerta(Resources.MSG_PERMISSAO_CHAMADO, System.Drawing.Color.DarkOrange, novoChamado.tipoMsg.alerta);
                _timerMsg.Enabled = false;
                _timerDesbilitaBotao.Enabled = false;
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }
        }

        /// <summary>
        /// Rebinds the secondary combo box for the chosen primary id. For the placeholder id -1 no
        /// API call is made and the list holds only the placeholder; otherwise the server's
        /// secondary categories follow the placeholder. Errors make categories optional and are
        /// only logged.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var categoriaPrimariaSelecionada = Convert.ToInt32(_dropCatPrimaria.SelectedValue);
                var categoriaSecundariaResponse = new CategoriaSecundariaResponse();
                categoriaSecundariaResponse.dropDown = new List<CategoriaSecundaria>();
                if (categoriaPrimariaSelecionada != -1)
                {
                    categoriaSecundariaResponse = new CategoriaApi().BuscarCategoriasSecundarias(Convert.ToInt32(_dropCatPrimaria.SelectedValue));                    
                }

                categoriaSecundariaResponse.dropDown.Insert(0, new CategoriaSecundaria { id = -1, text = Resources.SELECIONE_CATEGORIA });
                var listaCategoriaSecundaria = categoriaSecundariaResponse.dropDown.Select(categoriaSecundaria => new
                {
                    id = categoriaSecundaria.id,
                    text = categoriaSecundaria.text
                }).ToList();
                _dropCatSecundaria.ValueMember = "Id";
                _dropCatSecundaria.DisplayMember = "Text";
                _dropCatSecundaria.DataSource = listaCategoriaSecundaria;
            }
            catch (Exception ex)
            {
                categorizacao_obrigatoria = false;
                Logger.Corrente.Erro(ex);
            }
        }

        /// <summary>
        /// Replaces the placeholder-only primary list with the server's categories, keeping the
        /// placeholder at index 0. Binding a new DataSource changes the selection, which runs the
        /// secondary reload handler.
        /// </summary>
        private void _dropCatPrimaria_MouseHover(object sender, EventArgs e)
        {
            try
            {
                if (buscou_categorias)
                {
                    return;
                }

                var categoriaApi = new CategoriaApi();
                var categoriaPrimariaResponse = categoriaApi.BuscarCategoriasPrimarias();

                categoriaPrimariaResponse.dropDown.Insert(0, new CategoriaPrimaria { id = -1, text = Resources.SELECIONE_CATEGORIA });
                var listaCategoriaPrimaria = categoriaPrimariaResponse.dropDown.Select(categoriaPrimaria => new
                {
                    id = categoriaPrimaria.id,
                    text = categoriaPrimaria.text
                }).ToList();
                _dropCatPrimaria.ValueMember = "Id";
                _dropCatPrimaria.DisplayMember = "Text";
                _dropCatPrimaria.DataSource = listaCategoriaPrimaria;
                buscou_categorias = true;
            }
            catch (Exception ex)
            {
                categorizacao_obrigatoria = false;
                Logger.Corrente.Erro(ex);
            }
        }
    }
}
