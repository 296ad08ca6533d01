using Talsaria.Helpdesk.Dominio;
using Talsaria.Helpdesk.Dominio.Servico.Chamado;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Linguagem;
using Talsaria.Helpdesk.Model;
using System;
using System.Windows.Forms;

namespace Talsaria.Helpdesk.Agente.Interface
{
    /// <summary>
    /// Reopens a closed ticket with the reason typed. Raises reabriu and closes once the server
    /// reopened it; on a refusal it stays open with the server's message.
    /// </summary>
    public class frReabrir : Form
    {
        private readonly Chamado chamado;

        internal event EventHandler<EventArgs> reabriu;

        public frReabrir(Chamado chamado)
        {
            InitializeComponent();
            this.chamado = chamado;
            this.Text = Resources.FR_REABRIR_CHAMADO + " #" + chamado.codigo;
            this._btnReabrir.Text = Resources.FR_REABRIR_CHAMADO;
        }

        private void _btnReabrir_Click(object sender, EventArgs e)
        {
            try
            {
                if (this._txtMotivo.Text.Trim() == string.Empty)
                {
                    MessageBox.Show(this, Resources.MSG_MOTIVO_REABERTURA);
                    return;
                }

                ChamadoLogResponse resposta = new ChamadoApi().Reabrir(new ChamadoLog
                {
                    chamado_id = this.chamado.id,
                    contato = Configuracao.Corrente.NomeContato,
                    observacao = this._txtMotivo.Text
                });

                if (resposta.status_code == 200)
                {
                    this.Close();
                    reabriu?.Invoke(this, EventArgs.Empty);
                    return;
                }

                MessageBox.Show(this, resposta.error_msg, Resources.MSG_ERRO, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
                MessageBox.Show(this, ex.Message, Resources.MSG_ERRO, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Designer generated code

        private Label _lblMotivo;
        private TextBox _txtMotivo;
        private Button _btnReabrir;

        private void InitializeComponent()
        {
            this._lblMotivo = new Label();
            this._txtMotivo = new TextBox();
            this._btnReabrir = new Button();
            this.SuspendLayout();
            // 
            // _lblMotivo
            // 
            this._lblMotivo.AutoSize = true;
            this._lblMotivo.Location = new System.Drawing.Point(12, 14);
            this._lblMotivo.Text = "Motivo";
            // 
            // _txtMotivo
            // 
            this._txtMotivo.Location = new System.Drawing.Point(12, 32);
            this._txtMotivo.Multiline = true;
            this._txtMotivo.Size = new System.Drawing.Size(360, 80);
            // 
            // _btnReabrir
            // 
            this._btnReabrir.Location = new System.Drawing.Point(252, 120);
            this._btnReabrir.Size = new System.Drawing.Size(120, 28);
            this._btnReabrir.Click += new EventHandler(this._btnReabrir_Click);
            // 
            // frReabrir
            // 
            this.ClientSize = new System.Drawing.Size(384, 160);
            this.Controls.Add(this._lblMotivo);
            this.Controls.Add(this._txtMotivo);
            this.Controls.Add(this._btnReabrir);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
