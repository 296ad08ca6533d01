using System;

namespace Talsaria.Helpdesk.Agente.Interface
{
    partial class dashboard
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
        /// o conteúdo deste método com o editor de códigos.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.titleDash = new System.Windows.Forms.Panel();
            this.txtSubtituloDashboard = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.txtDashboard = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.btnMeusChamados = new Bunifu.Framework.UI.BunifuTileButton();
            this.btnAgAtendimento = new Bunifu.Framework.UI.BunifuTileButton();
            this.btnAgendados = new Bunifu.Framework.UI.BunifuTileButton();
            this.btnEmAtendimento = new Bunifu.Framework.UI.BunifuTileButton();
            this.meusChamadosText = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.emAtendimentoText = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.agendadosText = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.agAtendimentoText = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.bunifuElipse1 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this.btnFinalizados = new Bunifu.Framework.UI.BunifuTileButton();
            this.bunifuElipse2 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this.bunifuElipse3 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this.bunifuElipse4 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this.bunifuElipse5 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this.btnNaoAvaliados = new Bunifu.Framework.UI.BunifuTileButton();
            this.bunifuElipse6 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this.naoAvaliadosText = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.titleDash.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleDash
            // 
            this.titleDash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(238)))));
            this.titleDash.Controls.Add(this.txtSubtituloDashboard);
            this.titleDash.Controls.Add(this.txtDashboard);
            this.titleDash.Location = new System.Drawing.Point(0, 0);
            this.titleDash.Name = "titleDash";
            this.titleDash.Size = new System.Drawing.Size(716, 79);
            this.titleDash.TabIndex = 0;
            // 
            // txtSubtituloDashboard
            // 
            this.txtSubtituloDashboard.AutoSize = true;
            this.txtSubtituloDashboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSubtituloDashboard.Location = new System.Drawing.Point(48, 45);
            this.txtSubtituloDashboard.Name = "txtSubtituloDashboard";
            this.txtSubtituloDashboard.Size = new System.Drawing.Size(411, 20);
            this.txtSubtituloDashboard.TabIndex = 1;
            this.txtSubtituloDashboard.Text = "Acompanhe rapidamente a situação dos seus chamados";
            // 
            // txtDashboard
            // 
            this.txtDashboard.AutoSize = true;
            this.txtDashboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDashboard.Location = new System.Drawing.Point(47, 16);
            this.txtDashboard.Name = "txtDashboard";
            this.txtDashboard.Size = new System.Drawing.Size(243, 29);
            this.txtDashboard.TabIndex = 0;
            this.txtDashboard.Text = "Dashboard HelpDesk";
            // 
            // btnMeusChamados
            // 
            this.btnMeusChamados.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(165)))), ((int)(((byte)(246)))));
            this.btnMeusChamados.color = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(165)))), ((int)(((byte)(246)))));
            this.btnMeusChamados.colorActive = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(165)))), ((int)(((byte)(246)))));
            this.btnMeusChamados.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMeusChamados.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.btnMeusChamados.ForeColor = System.Drawing.Color.White;
            this.btnMeusChamados.Image = null;
            this.btnMeusChamados.ImagePosition = 20;
            this.btnMeusChamados.ImageZoom = 50;
            this.btnMeusChamados.LabelPosition = 41;
            this.btnMeusChamados.LabelText = "Meus Chamados";
            this.btnMeusChamados.Location = new System.Drawing.Point(49, 108);
            this.btnMeusChamados.Margin = new System.Windows.Forms.Padding(6);
            this.btnMeusChamados.Name = "btnMeusChamados";
            this.btnMeusChamados.Size = new System.Drawing.Size(183, 160);
            this.btnMeusChamados.TabIndex = 3;
            this.btnMeusChamados.Click += new System.EventHandler(this.btnMeusChamados_Click);
            // 
            // btnAgAtendimento
            // 
            this.btnAgAtendimento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(97)))), ((int)(((byte)(88)))));
            this.btnAgAtendimento.color = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(97)))), ((int)(((byte)(88)))));
            this.btnAgAtendimento.colorActive = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(97)))), ((int)(((byte)(88)))));
            this.btnAgAtendimento.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAgAtendimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.btnAgAtendimento.ForeColor = System.Drawing.Color.White;
            this.btnAgAtendimento.Image = null;
            this.btnAgAtendimento.ImagePosition = 20;
            this.btnAgAtendimento.ImageZoom = 50;
            this.btnAgAtendimento.LabelPosition = 41;
            this.btnAgAtendimento.LabelText = "Ag. Atendimento";
            this.btnAgAtendimento.Location = new System.Drawing.Point(266, 108);
            this.btnAgAtendimento.Margin = new System.Windows.Forms.Padding(6);
            this.btnAgAtendimento.Name = "btnAgAtendimento";
            this.btnAgAtendimento.Size = new System.Drawing.Size(183, 160);
            this.btnAgAtendimento.TabIndex = 4;
            this.btnAgAtendimento.Click += new System.EventHandler(this.btnAgAtendimento_Click);
            // 
            // btnAgendados
            // 
            this.btnAgendados.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(101)))), ((int)(((byte)(178)))));
            this.btnAgendados.color = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(101)))), ((int)(((byte)(178)))));
            this.btnAgendados.colorActive = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(101)))), ((int)(((byte)(178)))));
            this.btnAgendados.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAgendados.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.btnAgendados.ForeColor = System.Drawing.Color.White;
            this.btnAgendados.Image = null;
            this.btnAgendados.ImagePosition = 20;
            this.btnAgendados.ImageZoom = 50;
            this.btnAgendados.LabelPosition = 41;
            this.btnAgendados.LabelText = "Agendados";
            this.btnAgendados.Location = new System.Drawing.Point(49, 298);
            this.btnAgendados.Margin = new System.Windows.Forms.Padding(6);
            this.btnAgendados.Name = "btnAgendados";
            this.btnAgendados.Size = new System.Drawing.Size(183, 160);
            this.btnAgendados.TabIndex = 6;
            this.btnAgendados.Click += new System.EventHandler(this.btnAgendados_Click);
            // 
            // btnEmAtendimento
            // 
            this.btnEmAtendimento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(178)))), ((int)(((byte)(99)))));
            this.btnEmAtendimento.color = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(178)))), ((int)(((byte)(99)))));
            this.btnEmAtendimento.colorActive = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(178)))), ((int)(((byte)(99)))));
            this.btnEmAtendimento.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEmAtendimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.btnEmAtendimento.ForeColor = System.Drawing.Color.White;
            this.btnEmAtendimento.Image = null;
            this.btnEmAtendimento.ImagePosition = 20;
            this.btnEmAtendimento.ImageZoom = 50;
            this.btnEmAtendimento.LabelPosition = 41;
            this.btnEmAtendimento.LabelText = "Em Atendimento";
            this.btnEmAtendimento.Location = new System.Drawing.Point(476, 109);
            this.btnEmAtendimento.Margin = new System.Windows.Forms.Padding(6);
            this.btnEmAtendimento.Name = "btnEmAtendimento";
            this.btnEmAtendimento.Size = new System.Drawing.Size(183, 160);
            this.btnEmAtendimento.TabIndex = 7;
            this.btnEmAtendimento.Click += new System.EventHandler(this.btnEmAtendimento_Click);
            // 
            // meusChamadosText
            // 
            this.meusChamadosText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(165)))), ((int)(((byte)(246)))));
            this.meusChamadosText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.meusChamadosText.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.meusChamadosText.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.meusChamadosText.ForeColor = System.Drawing.Color.White;
            this.meusChamadosText.Location = new System.Drawing.Point(49, 147);
            this.meusChamadosText.Name = "meusChamadosText";
            this.meusChamadosText.Size = new System.Drawing.Size(182, 73);
            this.meusChamadosText.TabIndex = 8;
            this.meusChamadosText.Text = "...";
            this.meusChamadosText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.meusChamadosText.Click += new System.EventHandler(this.meusChamadosText_Click);
            // 
            // emAtendimentoText
            // 
            this.emAtendimentoText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(178)))), ((int)(((byte)(99)))));
            this.emAtendimentoText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.emAtendimentoText.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.emAtendimentoText.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.emAtendimentoText.ForeColor = System.Drawing.Color.White;
            this.emAtendimentoText.Location = new System.Drawing.Point(476, 147);
            this.emAtendimentoText.Name = "emAtendimentoText";
            this.emAtendimentoText.Size = new System.Drawing.Size(182, 73);
            this.emAtendimentoText.TabIndex = 9;
            this.emAtendimentoText.Text = "...";
            this.emAtendimentoText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.emAtendimentoText.Click += new System.EventHandler(this.emAtendimentoText_Click);
            // 
            // agendadosText
            // 
            this.agendadosText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(101)))), ((int)(((byte)(178)))));
            this.agendadosText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.agendadosText.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.agendadosText.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.agendadosText.ForeColor = System.Drawing.Color.White;
            this.agendadosText.Location = new System.Drawing.Point(49, 336);
            this.agendadosText.Name = "agendadosText";
            this.agendadosText.Size = new System.Drawing.Size(182, 73);
            this.agendadosText.TabIndex = 10;
            this.agendadosText.Text = "...";
            this.agendadosText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.agendadosText.Click += new System.EventHandler(this.agendadosText_Click);
            // 
            // agAtendimentoText
            // 
            this.agAtendimentoText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(97)))), ((int)(((byte)(88)))));
            this.agAtendimentoText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.agAtendimentoText.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.agAtendimentoText.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.agAtendimentoText.ForeColor = System.Drawing.Color.White;
            this.agAtendimentoText.Location = new System.Drawing.Point(266, 147);
            this.agAtendimentoText.Name = "agAtendimentoText";
            this.agAtendimentoText.Size = new System.Drawing.Size(182, 73);
            this.agAtendimentoText.TabIndex = 11;
            this.agAtendimentoText.Text = "...";
            this.agAtendimentoText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.agAtendimentoText.Click += new System.EventHandler(this.agAtendimentoText_Click);
            // 
            // bunifuElipse1
            // 
            this.bunifuElipse1.ElipseRadius = 16;
            this.bunifuElipse1.TargetControl = this.btnFinalizados;
            // 
            // btnFinalizados
            // 
            this.btnFinalizados.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnFinalizados.color = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnFinalizados.colorActive = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.btnFinalizados.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFinalizados.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.btnFinalizados.ForeColor = System.Drawing.Color.White;
            this.btnFinalizados.Image = global::Talsaria.Helpdesk.Agente.Interface.Properties.Resources.icone_finalizados;
            this.btnFinalizados.ImagePosition = 20;
            this.btnFinalizados.ImageZoom = 50;
            this.btnFinalizados.LabelPosition = 41;
            this.btnFinalizados.LabelText = "Finalizados";
            this.btnFinalizados.Location = new System.Drawing.Point(266, 298);
            this.btnFinalizados.Margin = new System.Windows.Forms.Padding(6);
            this.btnFinalizados.Name = "btnFinalizados";
            this.btnFinalizados.Size = new System.Drawing.Size(183, 160);
            this.btnFinalizados.TabIndex = 5;
            this.btnFinalizados.Click += new System.EventHandler(this.btnFinalizados_Click);
            // 
            // bunifuElipse2
            // 
            this.bunifuElipse2.ElipseRadius = 15;
            this.bunifuElipse2.TargetControl = this.btnAgAtendimento;
            // 
            // bunifuElipse3
            // 
            this.bunifuElipse3.ElipseRadius = 15;
            this.bunifuElipse3.TargetControl = this.btnMeusChamados;
            // 
            // bunifuElipse4
            // 
            this.bunifuElipse4.ElipseRadius = 15;
            this.bunifuElipse4.TargetControl = this.btnEmAtendimento;
            // 
            // bunifuElipse5
            // 
            this.bunifuElipse5.ElipseRadius = 15;
            this.bunifuElipse5.TargetControl = this.btnAgendados;
            // 
            // btnNaoAvaliados
            // 
            this.btnNaoAvaliados.BackColor = System.Drawing.Color.FromArgb(0, 150, 136);
            this.btnNaoAvaliados.color = System.Drawing.Color.FromArgb(0, 150, 136);
            this.btnNaoAvaliados.colorActive = System.Drawing.Color.FromArgb(0, 150, 136);
            this.btnNaoAvaliados.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNaoAvaliados.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.btnNaoAvaliados.ForeColor = System.Drawing.Color.White;
            this.btnNaoAvaliados.Image = null;
            this.btnNaoAvaliados.ImagePosition = 20;
            this.btnNaoAvaliados.ImageZoom = 50;
            this.btnNaoAvaliados.LabelPosition = 41;
            this.btnNaoAvaliados.LabelText = "Não Avaliados";
            this.btnNaoAvaliados.Location = new System.Drawing.Point(476, 298);
            this.btnNaoAvaliados.Margin = new System.Windows.Forms.Padding(6);
            this.btnNaoAvaliados.Name = "btnNaoAvaliados";
            this.btnNaoAvaliados.Size = new System.Drawing.Size(183, 160);
            this.btnNaoAvaliados.TabIndex = 12;
            this.btnNaoAvaliados.Click += new System.EventHandler(this.btnNaoAvaliados_Click);
            // 
            // bunifuElipse6
            // 
            this.bunifuElipse6.ElipseRadius = 15;
            this.bunifuElipse6.TargetControl = this.btnNaoAvaliados;
            // 
            // naoAvaliadosText
            // 
            this.naoAvaliadosText.BackColor = System.Drawing.Color.FromArgb(0, 150, 136);
            this.naoAvaliadosText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.naoAvaliadosText.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.naoAvaliadosText.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.naoAvaliadosText.ForeColor = System.Drawing.Color.White;
            this.naoAvaliadosText.Location = new System.Drawing.Point(476, 336);
            this.naoAvaliadosText.Name = "naoAvaliadosText";
            this.naoAvaliadosText.Size = new System.Drawing.Size(182, 73);
            this.naoAvaliadosText.TabIndex = 13;
            this.naoAvaliadosText.Text = "...";
            this.naoAvaliadosText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.naoAvaliadosText.Click += new System.EventHandler(this.naoAvaliadosText_Click);
            // 
            // dashboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.naoAvaliadosText);
            this.Controls.Add(this.btnNaoAvaliados);
            this.Controls.Add(this.agAtendimentoText);
            this.Controls.Add(this.agendadosText);
            this.Controls.Add(this.emAtendimentoText);
            this.Controls.Add(this.meusChamadosText);
            this.Controls.Add(this.btnEmAtendimento);
            this.Controls.Add(this.btnAgendados);
            this.Controls.Add(this.btnFinalizados);
            this.Controls.Add(this.btnAgAtendimento);
            this.Controls.Add(this.btnMeusChamados);
            this.Controls.Add(this.titleDash);
            this.Name = "dashboard";
            this.Size = new System.Drawing.Size(716, 479);
            this.Load += new System.EventHandler(this.dashboard_Load);
            this.titleDash.ResumeLayout(false);
            this.titleDash.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel titleDash;
        private Bunifu.Framework.UI.BunifuCustomLabel txtDashboard;
        private Bunifu.Framework.UI.BunifuCustomLabel txtSubtituloDashboard;
        private Bunifu.Framework.UI.BunifuTileButton btnMeusChamados;
        private Bunifu.Framework.UI.BunifuTileButton btnAgAtendimento;
        private Bunifu.Framework.UI.BunifuTileButton btnFinalizados;
        private Bunifu.Framework.UI.BunifuTileButton btnAgendados;
        private Bunifu.Framework.UI.BunifuTileButton btnEmAtendimento;
        private Bunifu.Framework.UI.BunifuCustomLabel meusChamadosText;
        private Bunifu.Framework.UI.BunifuCustomLabel emAtendimentoText;
        private Bunifu.Framework.UI.BunifuCustomLabel agendadosText;
        private Bunifu.Framework.UI.BunifuCustomLabel agAtendimentoText;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse1;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse2;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse3;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse4;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse5;
        private Bunifu.Framework.UI.BunifuTileButton btnNaoAvaliados;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse6;
        private Bunifu.Framework.UI.BunifuCustomLabel naoAvaliadosText;
    }
}
