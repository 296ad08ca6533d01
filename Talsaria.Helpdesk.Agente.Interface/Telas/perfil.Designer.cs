namespace Talsaria.Helpdesk.Agente.Interface.Telas
{
    partial class perfil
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

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.titlePerfil = new System.Windows.Forms.Panel();
            this._imgAlerta = new System.Windows.Forms.PictureBox();
            this._lblAlerta = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.txtMeuPerfil = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._btnVerificar = new Bunifu.Framework.UI.BunifuFlatButton();
            this._lblNomePerfil = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._gridPerfilMaquina = new Bunifu.Framework.UI.BunifuCustomDataGrid();
            this.titlePerfil.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._imgAlerta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridPerfilMaquina)).BeginInit();
            this.SuspendLayout();
            // 
            // titlePerfil
            // 
            this.titlePerfil.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(238)))));
            this.titlePerfil.Controls.Add(this._imgAlerta);
            this.titlePerfil.Controls.Add(this._lblAlerta);
            this.titlePerfil.Controls.Add(this.txtMeuPerfil);
            this.titlePerfil.Controls.Add(this._btnVerificar);
            this.titlePerfil.Controls.Add(this._lblNomePerfil);
            this.titlePerfil.Dock = System.Windows.Forms.DockStyle.Top;
            this.titlePerfil.Location = new System.Drawing.Point(0, 0);
            this.titlePerfil.Name = "titlePerfil";
            this.titlePerfil.Size = new System.Drawing.Size(716, 79);
            this.titlePerfil.TabIndex = 2;
            // 
            // _imgAlerta
            // 
            this._imgAlerta.Image = global::Talsaria.Helpdesk.Agente.Interface.Properties.Resources.icone_alerta;
            this._imgAlerta.Location = new System.Drawing.Point(28, 16);
            this._imgAlerta.Name = "_imgAlerta";
            this._imgAlerta.Size = new System.Drawing.Size(59, 50);
            this._imgAlerta.TabIndex = 8;
            this._imgAlerta.TabStop = false;
            this._imgAlerta.Visible = false;
            // 
            // _lblAlerta
            // 
            this._lblAlerta.AutoSize = true;
            this._lblAlerta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAlerta.Location = new System.Drawing.Point(102, 29);
            this._lblAlerta.Name = "_lblAlerta";
            this._lblAlerta.Size = new System.Drawing.Size(0, 16);
            this._lblAlerta.TabIndex = 7;
            this._lblAlerta.Visible = false;
            // 
            // txtMeuPerfil
            // 
            this.txtMeuPerfil.AutoSize = true;
            this.txtMeuPerfil.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMeuPerfil.Location = new System.Drawing.Point(47, 16);
            this.txtMeuPerfil.Name = "txtMeuPerfil";
            this.txtMeuPerfil.Size = new System.Drawing.Size(120, 29);
            this.txtMeuPerfil.TabIndex = 1;
            this.txtMeuPerfil.Text = "Meu perfil";
            // 
            // _btnVerificar
            // 
            this._btnVerificar.Activecolor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(84)))), ((int)(((byte)(106)))));
            this._btnVerificar.BackColor = System.Drawing.Color.LightSeaGreen;
            this._btnVerificar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnVerificar.BorderRadius = 7;
            this._btnVerificar.ButtonText = "Verificar";
            this._btnVerificar.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnVerificar.DisabledColor = System.Drawing.Color.Gray;
            this._btnVerificar.Iconcolor = System.Drawing.Color.Transparent;
            this._btnVerificar.Iconimage = global::Talsaria.Helpdesk.Agente.Interface.Properties.Resources.reload;
            this._btnVerificar.Iconimage_right = null;
            this._btnVerificar.Iconimage_right_Selected = null;
            this._btnVerificar.Iconimage_Selected = null;
            this._btnVerificar.IconRightVisible = true;
            this._btnVerificar.IconRightZoom = 0D;
            this._btnVerificar.IconVisible = true;
            this._btnVerificar.IconZoom = 50D;
            this._btnVerificar.IsTab = false;
            this._btnVerificar.Location = new System.Drawing.Point(541, 16);
            this._btnVerificar.Name = "_btnVerificar";
            this._btnVerificar.Normalcolor = System.Drawing.Color.LightSeaGreen;
            this._btnVerificar.OnHovercolor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(104)))), ((int)(((byte)(106)))));
            this._btnVerificar.OnHoverTextColor = System.Drawing.Color.White;
            this._btnVerificar.selected = false;
            this._btnVerificar.Size = new System.Drawing.Size(154, 29);
            this._btnVerificar.TabIndex = 6;
            this._btnVerificar.Text = "Verificar";
            this._btnVerificar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._btnVerificar.Textcolor = System.Drawing.Color.White;
            this._btnVerificar.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnVerificar.Click += new System.EventHandler(this._btnVerificar_Click);
            // 
            // _lblNomePerfil
            // 
            this._lblNomePerfil.AutoSize = true;
            this._lblNomePerfil.Location = new System.Drawing.Point(181, 28);
            this._lblNomePerfil.Name = "_lblNomePerfil";
            this._lblNomePerfil.Size = new System.Drawing.Size(7, 13);
            this._lblNomePerfil.TabIndex = 2;
            this._lblNomePerfil.Text = "\r\n";
            // 
            // _gridPerfilMaquina
            // 
            this._gridPerfilMaquina.AllowUserToAddRows = false;
            this._gridPerfilMaquina.AllowUserToDeleteRows = false;
            this._gridPerfilMaquina.AllowUserToResizeColumns = false;
            this._gridPerfilMaquina.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this._gridPerfilMaquina.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this._gridPerfilMaquina.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this._gridPerfilMaquina.BackgroundColor = System.Drawing.Color.White;
            this._gridPerfilMaquina.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._gridPerfilMaquina.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(191)))), ((int)(((byte)(107)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._gridPerfilMaquina.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this._gridPerfilMaquina.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gridPerfilMaquina.Cursor = System.Windows.Forms.Cursors.Hand;
            this._gridPerfilMaquina.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._gridPerfilMaquina.DoubleBuffered = true;
            this._gridPerfilMaquina.EnableHeadersVisualStyles = false;
            this._gridPerfilMaquina.HeaderBgColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(191)))), ((int)(((byte)(107)))));
            this._gridPerfilMaquina.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this._gridPerfilMaquina.Location = new System.Drawing.Point(0, 85);
            this._gridPerfilMaquina.MultiSelect = false;
            this._gridPerfilMaquina.Name = "_gridPerfilMaquina";
            this._gridPerfilMaquina.ReadOnly = true;
            this._gridPerfilMaquina.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this._gridPerfilMaquina.RowHeadersVisible = false;
            this._gridPerfilMaquina.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._gridPerfilMaquina.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._gridPerfilMaquina.Size = new System.Drawing.Size(716, 394);
            this._gridPerfilMaquina.TabIndex = 6;
            // 
            // perfil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gridPerfilMaquina);
            this.Controls.Add(this.titlePerfil);
            this.Name = "perfil";
            this.Size = new System.Drawing.Size(716, 479);
            this.Load += new System.EventHandler(this.perfil_Load);
            this.titlePerfil.ResumeLayout(false);
            this.titlePerfil.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._imgAlerta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridPerfilMaquina)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel titlePerfil;
        private Bunifu.Framework.UI.BunifuCustomDataGrid _gridPerfilMaquina;
        private Bunifu.Framework.UI.BunifuCustomLabel _lblNomePerfil;
        private Bunifu.Framework.UI.BunifuCustomLabel txtMeuPerfil;
        private Bunifu.Framework.UI.BunifuFlatButton _btnVerificar;
        private Bunifu.Framework.UI.BunifuCustomLabel _lblAlerta;
        private System.Windows.Forms.PictureBox _imgAlerta;
    }
}
