using Bunifu.Framework.UI;

namespace Talsaria.Helpdesk.Agente.Interface
{
    partial class acompanhamento
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._tipoLog = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._nomeLog = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._tempoLog = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.panelData = new System.Windows.Forms.Panel();
            this.panelDescricao = new System.Windows.Forms.Panel();
            this._descricaoLog = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this._linkAnexo = new System.Windows.Forms.LinkLabel();
            this.panelData.SuspendLayout();
            this.panelDescricao.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tipoLog
            // 
            this._tipoLog.Dock = System.Windows.Forms.DockStyle.Left;
            this._tipoLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tipoLog.ForeColor = System.Drawing.Color.Blue;
            this._tipoLog.Location = new System.Drawing.Point(0, 0);
            this._tipoLog.Name = "_tipoLog";
            this._tipoLog.Size = new System.Drawing.Size(219, 18);
            this._tipoLog.TabIndex = 8;
            this._tipoLog.Text = "Novo acompanhamento:";
            this._tipoLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _nomeLog
            // 
            this._nomeLog.Dock = System.Windows.Forms.DockStyle.Right;
            this._nomeLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._nomeLog.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this._nomeLog.Location = new System.Drawing.Point(563, 0);
            this._nomeLog.Name = "_nomeLog";
            this._nomeLog.Size = new System.Drawing.Size(151, 18);
            this._nomeLog.TabIndex = 9;
            this._nomeLog.Text = "Nome do usuário";
            this._nomeLog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tempoLog
            // 
            this._tempoLog.BackColor = System.Drawing.Color.Gainsboro;
            this._tempoLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tempoLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tempoLog.ForeColor = System.Drawing.Color.Black;
            this._tempoLog.Location = new System.Drawing.Point(0, 0);
            this._tempoLog.Name = "_tempoLog";
            this._tempoLog.Size = new System.Drawing.Size(714, 14);
            this._tempoLog.TabIndex = 10;
            this._tempoLog.Text = "10 min atrás - 21/10/2016 15:00";
            // 
            // panelData
            // 
            this.panelData.Controls.Add(this._tempoLog);
            this.panelData.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelData.Location = new System.Drawing.Point(0, 66);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(714, 14);
            this.panelData.TabIndex = 13;
            // 
            // panelDescricao
            // 
            this.panelDescricao.BackColor = System.Drawing.Color.Gainsboro;
            this.panelDescricao.Controls.Add(this._descricaoLog);
            this.panelDescricao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDescricao.Location = new System.Drawing.Point(0, 18);
            this.panelDescricao.Name = "panelDescricao";
            this.panelDescricao.Size = new System.Drawing.Size(714, 48);
            this.panelDescricao.TabIndex = 14;
            // 
            // _descricaoLog
            // 
            this._descricaoLog.BackColor = System.Drawing.Color.Gainsboro;
            this._descricaoLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._descricaoLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._descricaoLog.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(71)))), ((int)(((byte)(71)))));
            this._descricaoLog.Location = new System.Drawing.Point(6, 1);
            this._descricaoLog.Multiline = true;
            this._descricaoLog.Name = "_descricaoLog";
            this._descricaoLog.ReadOnly = true;
            this._descricaoLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._descricaoLog.Size = new System.Drawing.Size(687, 46);
            this._descricaoLog.TabIndex = 11;
            this._descricaoLog.Text = "\r\n";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Controls.Add(this._linkAnexo);
            this.panel1.Controls.Add(this._tipoLog);
            this.panel1.Controls.Add(this._nomeLog);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(714, 18);
            this.panel1.TabIndex = 15;
            // 
            // _linkAnexo
            // 
            this._linkAnexo.AutoSize = true;
            this._linkAnexo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._linkAnexo.Location = new System.Drawing.Point(234, 0);
            this._linkAnexo.Name = "_linkAnexo";
            this._linkAnexo.Size = new System.Drawing.Size(69, 16);
            this._linkAnexo.TabIndex = 10;
            this._linkAnexo.TabStop = true;
            this._linkAnexo.Text = "Ver anexo";
            this._linkAnexo.Visible = false;
            this._linkAnexo.VisitedLinkColor = System.Drawing.Color.Blue;
            this._linkAnexo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // acompanhamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panelDescricao);
            this.Controls.Add(this.panelData);
            this.Controls.Add(this.panel1);
            this.Name = "acompanhamento";
            this.Size = new System.Drawing.Size(714, 80);
            this.Load += new System.EventHandler(this.acompanhamento_Load);
            this.panelData.ResumeLayout(false);
            this.panelDescricao.ResumeLayout(false);
            this.panelDescricao.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private BunifuCustomLabel _tipoLog;
        private BunifuCustomLabel _nomeLog;
        private BunifuCustomLabel _tempoLog;
        private System.Windows.Forms.Panel panelData;
        private System.Windows.Forms.Panel panelDescricao;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox _descricaoLog;
        private System.Windows.Forms.LinkLabel _linkAnexo;
    }
}
