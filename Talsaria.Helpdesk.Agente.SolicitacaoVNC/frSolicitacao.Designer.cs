namespace Talsaria.Helpdesk.Agente.SolicitacaoVNC
{
    partial class frSolicitacao
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.titleDash = new System.Windows.Forms.Panel();
            this.lblTitulo = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.lblMensagem = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.lblTecnico = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.lblEmpresa = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.btnAceitar = new Bunifu.Framework.UI.BunifuFlatButton();
            this.btnRecusar = new Bunifu.Framework.UI.BunifuFlatButton();
            this.bunifuElipse1 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this.titleDash.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleDash
            // 
            this.titleDash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(238)))));
            this.titleDash.Controls.Add(this.lblTitulo);
            this.titleDash.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleDash.Location = new System.Drawing.Point(0, 0);
            this.titleDash.Name = "titleDash";
            this.titleDash.Size = new System.Drawing.Size(440, 56);
            this.titleDash.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(20, 16);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(268, 24);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Solicitação de acesso remoto";
            // 
            // lblMensagem
            // 
            this.lblMensagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensagem.Location = new System.Drawing.Point(21, 72);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new System.Drawing.Size(398, 36);
            this.lblMensagem.TabIndex = 1;
            this.lblMensagem.Text = "Um técnico solicita acesso remoto a este computador. Deseja permitir?";
            // 
            // lblTecnico
            // 
            this.lblTecnico.AutoSize = true;
            this.lblTecnico.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTecnico.Location = new System.Drawing.Point(21, 116);
            this.lblTecnico.Name = "lblTecnico";
            this.lblTecnico.Size = new System.Drawing.Size(62, 16);
            this.lblTecnico.TabIndex = 2;
            this.lblTecnico.Text = "Técnico:";
            // 
            // lblEmpresa
            // 
            this.lblEmpresa.AutoSize = true;
            this.lblEmpresa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEmpresa.Location = new System.Drawing.Point(21, 138);
            this.lblEmpresa.Name = "lblEmpresa";
            this.lblEmpresa.Size = new System.Drawing.Size(0, 16);
            this.lblEmpresa.TabIndex = 3;
            // 
            // btnAceitar
            // 
            this.btnAceitar.Activecolor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(84)))), ((int)(((byte)(106)))));
            this.btnAceitar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.btnAceitar.BorderRadius = 7;
            this.btnAceitar.ButtonText = "Permitir";
            this.btnAceitar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAceitar.DisabledColor = System.Drawing.Color.Gray;
            this.btnAceitar.Iconcolor = System.Drawing.Color.Transparent;
            this.btnAceitar.Iconimage = null;
            this.btnAceitar.IconVisible = false;
            this.btnAceitar.IsTab = false;
            this.btnAceitar.Location = new System.Drawing.Point(245, 176);
            this.btnAceitar.Name = "btnAceitar";
            this.btnAceitar.Normalcolor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.btnAceitar.OnHovercolor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.btnAceitar.OnHoverTextColor = System.Drawing.Color.White;
            this.btnAceitar.selected = false;
            this.btnAceitar.Size = new System.Drawing.Size(174, 37);
            this.btnAceitar.TabIndex = 4;
            this.btnAceitar.Text = "Permitir";
            this.btnAceitar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAceitar.Textcolor = System.Drawing.Color.White;
            this.btnAceitar.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceitar.Click += new System.EventHandler(this.btnAceitar_Click);
            // 
            // btnRecusar
            // 
            this.btnRecusar.Activecolor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(84)))), ((int)(((byte)(106)))));
            this.btnRecusar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(84)))), ((int)(((byte)(106)))));
            this.btnRecusar.BorderRadius = 7;
            this.btnRecusar.ButtonText = "Recusar";
            this.btnRecusar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRecusar.DisabledColor = System.Drawing.Color.Gray;
            this.btnRecusar.Iconcolor = System.Drawing.Color.Transparent;
            this.btnRecusar.Iconimage = null;
            this.btnRecusar.IconVisible = false;
            this.btnRecusar.IsTab = false;
            this.btnRecusar.Location = new System.Drawing.Point(21, 176);
            this.btnRecusar.Name = "btnRecusar";
            this.btnRecusar.Normalcolor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(84)))), ((int)(((byte)(106)))));
            this.btnRecusar.OnHovercolor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(104)))), ((int)(((byte)(106)))));
            this.btnRecusar.OnHoverTextColor = System.Drawing.Color.White;
            this.btnRecusar.selected = false;
            this.btnRecusar.Size = new System.Drawing.Size(174, 37);
            this.btnRecusar.TabIndex = 5;
            this.btnRecusar.Text = "Recusar";
            this.btnRecusar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRecusar.Textcolor = System.Drawing.Color.White;
            this.btnRecusar.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRecusar.Click += new System.EventHandler(this.btnRecusar_Click);
            // 
            // bunifuElipse1
            // 
            this.bunifuElipse1.ElipseRadius = 5;
            this.bunifuElipse1.TargetControl = this;
            // 
            // frSolicitacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(440, 232);
            this.Controls.Add(this.btnRecusar);
            this.Controls.Add(this.btnAceitar);
            this.Controls.Add(this.lblEmpresa);
            this.Controls.Add(this.lblTecnico);
            this.Controls.Add(this.lblMensagem);
            this.Controls.Add(this.titleDash);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frSolicitacao";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Solicitação de acesso remoto";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frSolicitacao_Load);
            this.titleDash.ResumeLayout(false);
            this.titleDash.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel titleDash;
        private Bunifu.Framework.UI.BunifuCustomLabel lblTitulo;
        private Bunifu.Framework.UI.BunifuCustomLabel lblMensagem;
        private Bunifu.Framework.UI.BunifuCustomLabel lblTecnico;
        private Bunifu.Framework.UI.BunifuCustomLabel lblEmpresa;
        private Bunifu.Framework.UI.BunifuFlatButton btnAceitar;
        private Bunifu.Framework.UI.BunifuFlatButton btnRecusar;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse1;
    }
}
