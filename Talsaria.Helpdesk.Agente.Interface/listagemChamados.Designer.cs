namespace Talsaria.Helpdesk.Agente.Interface
{
    partial class listagemChamados
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.titleDash = new System.Windows.Forms.Panel();
            this.btnVoltar = new Bunifu.Framework.UI.BunifuImageButton();
            this.txtSubtituloMeusChamados = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.txtMeusChamados = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.paginacaoPanel = new System.Windows.Forms.Panel();
            this._btnProximo = new System.Windows.Forms.Button();
            this._btnAnterior = new System.Windows.Forms.Button();
            this._btnPrimeiro = new System.Windows.Forms.Button();
            this._btnUltimo = new System.Windows.Forms.Button();
            this._lblDispalyPaginacao = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._gridListagemChamados = new Bunifu.Framework.UI.BunifuCustomDataGrid();
            this.bunifuElipse1 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this.bunifuElipse2 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this.bunifuElipse3 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this.bunifuElipse4 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this.bunifuElipse5 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this.titleDash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVoltar)).BeginInit();
            this.paginacaoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridListagemChamados)).BeginInit();
            this.SuspendLayout();
            // 
            // titleDash
            // 
            this.titleDash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(238)))));
            this.titleDash.Controls.Add(this.btnVoltar);
            this.titleDash.Controls.Add(this.txtSubtituloMeusChamados);
            this.titleDash.Controls.Add(this.txtMeusChamados);
            this.titleDash.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleDash.Location = new System.Drawing.Point(0, 0);
            this.titleDash.Name = "titleDash";
            this.titleDash.Size = new System.Drawing.Size(716, 79);
            this.titleDash.TabIndex = 3;
            // 
            // btnVoltar
            // 
            this.btnVoltar.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnVoltar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnVoltar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVoltar.Image = global::Talsaria.Helpdesk.Agente.Interface.Properties.Resources.botao_voltar;
            this.btnVoltar.ImageActive = null;
            this.btnVoltar.Location = new System.Drawing.Point(0, 0);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Size = new System.Drawing.Size(35, 79);
            this.btnVoltar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnVoltar.TabIndex = 6;
            this.btnVoltar.TabStop = false;
            this.btnVoltar.Zoom = 10;
            this.btnVoltar.Click += new System.EventHandler(this.btnVoltar_Click_1);
            // 
            // txtSubtituloMeusChamados
            // 
            this.txtSubtituloMeusChamados.AutoSize = true;
            this.txtSubtituloMeusChamados.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSubtituloMeusChamados.Location = new System.Drawing.Point(48, 45);
            this.txtSubtituloMeusChamados.Name = "txtSubtituloMeusChamados";
            this.txtSubtituloMeusChamados.Size = new System.Drawing.Size(312, 20);
            this.txtSubtituloMeusChamados.TabIndex = 1;
            this.txtSubtituloMeusChamados.Text = "Gerencie e acompanhe os seus chamados";
            // 
            // txtMeusChamados
            // 
            this.txtMeusChamados.AutoSize = true;
            this.txtMeusChamados.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMeusChamados.Location = new System.Drawing.Point(47, 16);
            this.txtMeusChamados.Name = "txtMeusChamados";
            this.txtMeusChamados.Size = new System.Drawing.Size(194, 29);
            this.txtMeusChamados.TabIndex = 0;
            this.txtMeusChamados.Text = "Meus Chamados";
            // 
            // paginacaoPanel
            // 
            this.paginacaoPanel.Controls.Add(this._btnProximo);
            this.paginacaoPanel.Controls.Add(this._btnAnterior);
            this.paginacaoPanel.Controls.Add(this._btnPrimeiro);
            this.paginacaoPanel.Controls.Add(this._btnUltimo);
            this.paginacaoPanel.Controls.Add(this._lblDispalyPaginacao);
            this.paginacaoPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.paginacaoPanel.Location = new System.Drawing.Point(0, 432);
            this.paginacaoPanel.Name = "paginacaoPanel";
            this.paginacaoPanel.Size = new System.Drawing.Size(716, 47);
            this.paginacaoPanel.TabIndex = 4;
            // 
            // _btnProximo
            // 
            this._btnProximo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(191)))), ((int)(((byte)(107)))));
            this._btnProximo.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnProximo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnProximo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnProximo.ForeColor = System.Drawing.SystemColors.Menu;
            this._btnProximo.Location = new System.Drawing.Point(630, 12);
            this._btnProximo.Name = "_btnProximo";
            this._btnProximo.Size = new System.Drawing.Size(32, 25);
            this._btnProximo.TabIndex = 3;
            this._btnProximo.Text = ">";
            this._btnProximo.UseVisualStyleBackColor = false;
            this._btnProximo.Click += new System.EventHandler(this._btnProximo_Click);
            // 
            // _btnAnterior
            // 
            this._btnAnterior.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(191)))), ((int)(((byte)(107)))));
            this._btnAnterior.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnAnterior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnAnterior.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnAnterior.ForeColor = System.Drawing.SystemColors.Menu;
            this._btnAnterior.Location = new System.Drawing.Point(598, 12);
            this._btnAnterior.Name = "_btnAnterior";
            this._btnAnterior.Size = new System.Drawing.Size(32, 25);
            this._btnAnterior.TabIndex = 2;
            this._btnAnterior.Text = "<";
            this._btnAnterior.UseVisualStyleBackColor = false;
            this._btnAnterior.Click += new System.EventHandler(this._btnAnterior_Click);
            // 
            // _btnPrimeiro
            // 
            this._btnPrimeiro.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(191)))), ((int)(((byte)(107)))));
            this._btnPrimeiro.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnPrimeiro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnPrimeiro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnPrimeiro.ForeColor = System.Drawing.SystemColors.Menu;
            this._btnPrimeiro.Location = new System.Drawing.Point(566, 12);
            this._btnPrimeiro.Name = "_btnPrimeiro";
            this._btnPrimeiro.Size = new System.Drawing.Size(32, 25);
            this._btnPrimeiro.TabIndex = 1;
            this._btnPrimeiro.Text = "<<";
            this._btnPrimeiro.UseVisualStyleBackColor = false;
            this._btnPrimeiro.Click += new System.EventHandler(this._btnPrimeiro_Click);
            // 
            // _btnUltimo
            // 
            this._btnUltimo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(191)))), ((int)(((byte)(107)))));
            this._btnUltimo.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnUltimo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnUltimo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnUltimo.ForeColor = System.Drawing.SystemColors.Menu;
            this._btnUltimo.Location = new System.Drawing.Point(662, 12);
            this._btnUltimo.Name = "_btnUltimo";
            this._btnUltimo.Size = new System.Drawing.Size(32, 25);
            this._btnUltimo.TabIndex = 4;
            this._btnUltimo.Text = ">>";
            this._btnUltimo.UseVisualStyleBackColor = false;
            this._btnUltimo.Click += new System.EventHandler(this._btnUltimo_Click);
            // 
            // _lblDispalyPaginacao
            // 
            this._lblDispalyPaginacao.AutoSize = true;
            this._lblDispalyPaginacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this._lblDispalyPaginacao.Location = new System.Drawing.Point(8, 13);
            this._lblDispalyPaginacao.Name = "_lblDispalyPaginacao";
            this._lblDispalyPaginacao.Size = new System.Drawing.Size(224, 18);
            this._lblDispalyPaginacao.TabIndex = 0;
            this._lblDispalyPaginacao.Text = "Mostrando 1 à 0 de 0 registro(s).";
            // 
            // _gridListagemChamados
            // 
            this._gridListagemChamados.AllowUserToAddRows = false;
            this._gridListagemChamados.AllowUserToDeleteRows = false;
            this._gridListagemChamados.AllowUserToResizeColumns = false;
            this._gridListagemChamados.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this._gridListagemChamados.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this._gridListagemChamados.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this._gridListagemChamados.BackgroundColor = System.Drawing.Color.White;
            this._gridListagemChamados.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._gridListagemChamados.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(191)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._gridListagemChamados.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this._gridListagemChamados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gridListagemChamados.Cursor = System.Windows.Forms.Cursors.Hand;
            this._gridListagemChamados.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._gridListagemChamados.DoubleBuffered = true;
            this._gridListagemChamados.EnableHeadersVisualStyles = false;
            this._gridListagemChamados.HeaderBgColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(191)))), ((int)(((byte)(107)))));
            this._gridListagemChamados.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this._gridListagemChamados.Location = new System.Drawing.Point(0, 97);
            this._gridListagemChamados.MultiSelect = false;
            this._gridListagemChamados.Name = "_gridListagemChamados";
            this._gridListagemChamados.ReadOnly = true;
            this._gridListagemChamados.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this._gridListagemChamados.RowHeadersVisible = false;
            this._gridListagemChamados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gridListagemChamados.Size = new System.Drawing.Size(716, 335);
            this._gridListagemChamados.TabIndex = 5;
            this._gridListagemChamados.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._gridListagemChamados_CellDoubleClick);
            // 
            // bunifuElipse1
            // 
            this.bunifuElipse1.ElipseRadius = 5;
            this.bunifuElipse1.TargetControl = this;
            // 
            // bunifuElipse2
            // 
            this.bunifuElipse2.ElipseRadius = 8;
            this.bunifuElipse2.TargetControl = this._btnAnterior;
            // 
            // bunifuElipse3
            // 
            this.bunifuElipse3.ElipseRadius = 8;
            this.bunifuElipse3.TargetControl = this._btnPrimeiro;
            // 
            // bunifuElipse4
            // 
            this.bunifuElipse4.ElipseRadius = 8;
            this.bunifuElipse4.TargetControl = this._btnProximo;
            // 
            // bunifuElipse5
            // 
            this.bunifuElipse5.ElipseRadius = 8;
            this.bunifuElipse5.TargetControl = this._btnUltimo;
            // 
            // listagemChamados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gridListagemChamados);
            this.Controls.Add(this.paginacaoPanel);
            this.Controls.Add(this.titleDash);
            this.Name = "listagemChamados";
            this.Size = new System.Drawing.Size(716, 479);
            this.Load += new System.EventHandler(this.listagemChamados_Load);
            this.titleDash.ResumeLayout(false);
            this.titleDash.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVoltar)).EndInit();
            this.paginacaoPanel.ResumeLayout(false);
            this.paginacaoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridListagemChamados)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel titleDash;
        private Bunifu.Framework.UI.BunifuCustomLabel txtSubtituloMeusChamados;
        private Bunifu.Framework.UI.BunifuCustomLabel txtMeusChamados;
        private System.Windows.Forms.Panel paginacaoPanel;
        private Bunifu.Framework.UI.BunifuCustomLabel _lblDispalyPaginacao;
        private System.Windows.Forms.Button _btnProximo;
        private System.Windows.Forms.Button _btnAnterior;
        private System.Windows.Forms.Button _btnPrimeiro;
        private System.Windows.Forms.Button _btnUltimo;
        private Bunifu.Framework.UI.BunifuCustomDataGrid _gridListagemChamados;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse1;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse2;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse3;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse4;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse5;
        private Bunifu.Framework.UI.BunifuImageButton btnVoltar;
    }
}
