using Talsaria.Helpdesk.Dominio.Servico.Chamado;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Linguagem;
using Talsaria.Helpdesk.Model;
using System;
using System.Windows.Forms;

namespace Talsaria.Helpdesk.Agente.Interface
{
    /// <summary>
    /// Rates a closed ticket: a score from 1 to 5 and an optional comment. Closes with OK once the
    /// server took the rating; on a refusal it stays open with the server's message.
    /// </summary>
    public class frAvaliar : Form
    {
        private readonly Chamado chamado;

        public frAvaliar(Chamado chamado)
        {
            InitializeComponent();
            this.chamado = chamado;
            this.Text = "Avaliar chamado #" + chamado.codigo;
        }

        private void _btnAvaliar_Click(object sender, EventArgs e)
        {
            try
            {
                ChamadoAvaliacaoResponse resposta = new ChamadoApi().Avaliar(new ChamadoAvaliacao
                {
                    chamado_id = this.chamado.id,
                    total_avaliacao = (int)this._numNota.Value,
                    descricao_avaliacao = this._txtDescricao.Text
                });

                if (resposta.status_code == 200)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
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

        private Label _lblNota;
        private NumericUpDown _numNota;
        private Label _lblDescricao;
        private TextBox _txtDescricao;
        private Button _btnAvaliar;

        private void InitializeComponent()
        {
            this._lblNota = new Label();
            this._numNota = new NumericUpDown();
            this._lblDescricao = new Label();
            this._txtDescricao = new TextBox();
            this._btnAvaliar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this._numNota)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblNota
            // 
            this._lblNota.AutoSize = true;
            this._lblNota.Location = new System.Drawing.Point(12, 14);
            this._lblNota.Text = "Nota (1 a 5)";
            // 
            // _numNota
            // 
            this._numNota.Location = new System.Drawing.Point(110, 12);
            this._numNota.Minimum = 1;
            this._numNota.Maximum = 5;
            this._numNota.Value = 5;
            this._numNota.Size = new System.Drawing.Size(50, 20);
            // 
            // _lblDescricao
            // 
            this._lblDescricao.AutoSize = true;
            this._lblDescricao.Location = new System.Drawing.Point(12, 44);
            this._lblDescricao.Text = "Comentário";
            // 
            // _txtDescricao
            // 
            this._txtDescricao.Location = new System.Drawing.Point(12, 62);
            this._txtDescricao.Multiline = true;
            this._txtDescricao.Size = new System.Drawing.Size(360, 80);
            // 
            // _btnAvaliar
            // 
            this._btnAvaliar.Location = new System.Drawing.Point(282, 150);
            this._btnAvaliar.Size = new System.Drawing.Size(90, 28);
            this._btnAvaliar.Text = "Avaliar";
            this._btnAvaliar.Click += new EventHandler(this._btnAvaliar_Click);
            // 
            // frAvaliar
            // 
            this.AcceptButton = this._btnAvaliar;
            this.ClientSize = new System.Drawing.Size(384, 190);
            this.Controls.Add(this._lblNota);
            this.Controls.Add(this._numNota);
            this.Controls.Add(this._lblDescricao);
            this.Controls.Add(this._txtDescricao);
            this.Controls.Add(this._btnAvaliar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this._numNota)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
