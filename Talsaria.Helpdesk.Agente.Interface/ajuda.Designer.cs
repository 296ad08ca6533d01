using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talsaria.Helpdesk.Dominio.Servico.Ajuda;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Linguagem;
using Bunifu.Framework.UI;

namespace Talsaria.Helpdesk.Agente.Interface
{
    partial class ajuda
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
            this.titleDash = new System.Windows.Forms.Panel();
            this.txtSubtituloAjuda = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.lblAjuda = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._progressDownload = new Bunifu.Framework.UI.BunifuProgressBar();
            this.bunifuImageButton2 = new Bunifu.Framework.UI.BunifuImageButton();
            this._lblProgress = new System.Windows.Forms.Label();
            this.titleDash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bunifuImageButton2)).BeginInit();
            this.SuspendLayout();
            // 
            // titleDash
            // 
            this.titleDash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(238)))));
            this.titleDash.Controls.Add(this.txtSubtituloAjuda);
            this.titleDash.Controls.Add(this.lblAjuda);
            this.titleDash.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleDash.Location = new System.Drawing.Point(0, 0);
            this.titleDash.Name = "titleDash";
            this.titleDash.Size = new System.Drawing.Size(716, 79);
            this.titleDash.TabIndex = 2;
            // 
            // txtSubtituloAjuda
            // 
            this.txtSubtituloAjuda.AutoSize = true;
            this.txtSubtituloAjuda.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSubtituloAjuda.Location = new System.Drawing.Point(48, 45);
            this.txtSubtituloAjuda.Name = "txtSubtituloAjuda";
            this.txtSubtituloAjuda.Size = new System.Drawing.Size(177, 20);
            this.txtSubtituloAjuda.TabIndex = 1;
            this.txtSubtituloAjuda.Text = "Informações para ajuda";
            // 
            // lblAjuda
            // 
            this.lblAjuda.AutoSize = true;
            this.lblAjuda.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAjuda.Location = new System.Drawing.Point(47, 16);
            this.lblAjuda.Name = "lblAjuda";
            this.lblAjuda.Size = new System.Drawing.Size(74, 29);
            this.lblAjuda.TabIndex = 0;
            this.lblAjuda.Text = "Ajuda";
            // 
            // _progressDownload
            // 
            this._progressDownload.BackColor = System.Drawing.Color.Silver;
            this._progressDownload.BorderRadius = 5;
            this._progressDownload.Location = new System.Drawing.Point(0, 457);
            this._progressDownload.MaximumValue = 100;
            this._progressDownload.Name = "_progressDownload";
            this._progressDownload.ProgressColor = System.Drawing.Color.SpringGreen;
            this._progressDownload.Size = new System.Drawing.Size(716, 22);
            this._progressDownload.TabIndex = 5;
            this._progressDownload.TabStop = false;
            this._progressDownload.Value = 30;
            this._progressDownload.Visible = false;
            // 
            // bunifuImageButton2
            // 
            this.bunifuImageButton2.BackColor = System.Drawing.SystemColors.Control;
            this.bunifuImageButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bunifuImageButton2.Image = global::Talsaria.Helpdesk.Agente.Interface.Properties.Resources.botao_teamviewer;
            this.bunifuImageButton2.ImageActive = null;
            this.bunifuImageButton2.Location = new System.Drawing.Point(52, 121);
            this.bunifuImageButton2.Name = "bunifuImageButton2";
            this.bunifuImageButton2.Size = new System.Drawing.Size(204, 83);
            this.bunifuImageButton2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.bunifuImageButton2.TabIndex = 4;
            this.bunifuImageButton2.TabStop = false;
            this.bunifuImageButton2.Zoom = 10;
            this.bunifuImageButton2.Click += new System.EventHandler(this.bunifuImageButton2_Click);
            // 
            // _lblProgress
            // 
            this._lblProgress.AutoSize = true;
            this._lblProgress.Location = new System.Drawing.Point(49, 427);
            this._lblProgress.Name = "_lblProgress";
            this._lblProgress.Size = new System.Drawing.Size(0, 13);
            this._lblProgress.TabIndex = 6;
            // 
            // ajuda
            // 
            this.Controls.Add(this._lblProgress);
            this.Controls.Add(this._progressDownload);
            this.Controls.Add(this.bunifuImageButton2);
            this.Controls.Add(this.titleDash);
            this.Name = "ajuda";
            this.Size = new System.Drawing.Size(716, 479);
            this.Load += new System.EventHandler(this.ajuda_Load);
            this.titleDash.ResumeLayout(false);
            this.titleDash.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bunifuImageButton2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel titleDash;
        private BunifuCustomLabel txtSubtituloAjuda;
        private BunifuCustomLabel lblAjuda;
        private Bunifu.Framework.UI.BunifuImageButton bunifuImageButton2;
        private Bunifu.Framework.UI.BunifuProgressBar _progressDownload;
        private System.Windows.Forms.Label _lblProgress;
    }
}
