/*
 * Shows a panel of this computer's details inside a WinForms host. On Load, the subtitle is set
 * from the Resources strings, then the heading label and a read-only grid are filled from the
 * shared InformacaoSistema.Instancia object, and finally the control is raised above its siblings.
 * The grid is bound to a list of label/value pairs, so each pair becomes one row. The designer
 * region builds the header panel and the grid that these steps fill.
 */
using Bunifu.Framework.UI;
using Talsaria.Helpdesk.Linguagem;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talsaria.Helpdesk.Agente.Interface
{
    public class informacoes : UserControl
    {
        public informacoes()
        {
            InitializeComponent();
        }

        private void informacoes_Load(object sender, EventArgs e)
        {
            alteraTextosTela();
            mostrarInformacoesGerais();
            // BringToFront makes this control the topmost child of its parent, so it covers any
            // other control placed in the same area.
            this.BringToFront();
        }

        private void mostrarInformacoesGerais()
        {
            InformacaoSistema info = InformacaoSistema.Instancia;

            nomePcText.Text = info.NomeDispositivo;

            // Binding a list of KeyValuePair makes the grid generate one column per public
            // property, Key first and then Value, so the order of the Add calls below is the order
            // of the rows.
            List<KeyValuePair<string, string>> infoGridParameters = new List<KeyValuePair<string, string>>();
            infoGridParameters.Add(new KeyValuePair<string, string>(Resources.NOME_DISPOSITIVO, info.NomeDispositivo));
            infoGridParameters.Add(new KeyValuePair<string, string>(Resources.CLIENTE, info.Cliente));
            infoGridParameters.Add(new KeyValuePair<string, string>(Resources.USUARIO, info.Usuario));
            infoGridParameters.Add(new KeyValuePair<string, string>(Resources.SISTEMA_OPERACIONAL, info.SistemaOperacional));
            infoGridParameters.Add(new KeyValuePair<string, string>(Resources.IP, info.Ip));
            infoGridParameters.Add(new KeyValuePair<string, string>(Resources.DOMINIO, info.Dominio));
            infoGridParameters.Add(new KeyValuePair<string, string>(Resources.MAC_ADDRESS, info.MacAddress));
            infoGridParameters.Add(new KeyValuePair<string, string>(Resources.MEMORIA_RAM, info.MemoriaRam));
            infoGridParameters.Add(new KeyValuePair<string, string>(Resources.PROCESSADOR, info.Processador));
            infoGridParameters.Add(new KeyValuePair<string, string>(Resources.PLACA_MAE, info.PlacaMae));
            infoGridParameters.Add(new KeyValuePair<string, string>(Resources.ID_TEAMVIEWER, info.IdTeamViewer));
            infoGridParameters.Add(new KeyValuePair<string, string>(Resources.TIPO_MAQUINA, info.TipoMaquina));
            infoGridParameters.Add(new KeyValuePair<string, string>(Resources.VERSAO, info.Versao));
            _gridInfos.DataSource = infoGridParameters;
            // The width can only be set after DataSource is assigned, because the columns exist
            // only once they are generated from the bound list; column 0 is the Key column that
            // holds the labels.
            _gridInfos.Columns[0].Width = 120;
        }

        private void alteraTextosTela()
        {
            txtSubtituloInformacoes.Text = Resources.INFORMACOES_SUBTITULO;
        }

        #region Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only when disposing is true, meaning Dispose was
            // called explicitly and not by the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Panel titleDash;
        private BunifuCustomLabel txtSubtituloInformacoes;
        private BunifuCustomLabel nomePcText;
        private BunifuCustomDataGrid _gridInfos;
        private BackgroundWorker backgroundWorker1;

        // NOTA: o procedimento a seguir é exigido pelo Windows Form Designer
        // Pode ser modificado usando o Windows Form Designer.  
        // Não o modifique usando o editor de códigos.
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.titleDash = new System.Windows.Forms.Panel();
            this.txtSubtituloInformacoes = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.nomePcText = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._gridInfos = new Bunifu.Framework.UI.BunifuCustomDataGrid();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.titleDash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridInfos)).BeginInit();
            this.SuspendLayout();
            // 
            // titleDash
            // 
            this.titleDash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(238)))));
            this.titleDash.Controls.Add(this.txtSubtituloInformacoes);
            this.titleDash.Controls.Add(this.nomePcText);
            this.titleDash.Location = new System.Drawing.Point(0, 0);
            this.titleDash.Name = "titleDash";
            this.titleDash.Size = new System.Drawing.Size(716, 79);
            this.titleDash.TabIndex = 2;
            // 
            // txtSubtituloInformacoes
            // 
            this.txtSubtituloInformacoes.AutoSize = true;
            this.txtSubtituloInformacoes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSubtituloInformacoes.Location = new System.Drawing.Point(48, 45);
            this.txtSubtituloInformacoes.Name = "txtSubtituloInformacoes";
            this.txtSubtituloInformacoes.Size = new System.Drawing.Size(278, 20);
            this.txtSubtituloInformacoes.TabIndex = 1;
            this.txtSubtituloInformacoes.Text = "Informações gerais deste computador";
            // 
            // nomePcText
            // 
            this.nomePcText.AutoSize = true;
            this.nomePcText.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nomePcText.Location = new System.Drawing.Point(47, 16);
            this.nomePcText.Name = "nomePcText";
            this.nomePcText.Size = new System.Drawing.Size(138, 29);
            this.nomePcText.TabIndex = 0;
            this.nomePcText.Text = "Nome PC - ";
            // 
            // _gridInfos
            // 
            this._gridInfos.AllowUserToAddRows = false;
            this._gridInfos.AllowUserToDeleteRows = false;
            this._gridInfos.AllowUserToResizeColumns = false;
            this._gridInfos.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this._gridInfos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this._gridInfos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this._gridInfos.BackgroundColor = System.Drawing.Color.White;
            this._gridInfos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._gridInfos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.SeaGreen;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.SeaGreen;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._gridInfos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this._gridInfos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._gridInfos.ColumnHeadersVisible = false;
            this._gridInfos.DoubleBuffered = true;
            this._gridInfos.EnableHeadersVisualStyles = false;
            this._gridInfos.HeaderBgColor = System.Drawing.Color.SeaGreen;
            this._gridInfos.HeaderForeColor = System.Drawing.Color.SeaGreen;
            this._gridInfos.Location = new System.Drawing.Point(0, 94);
            this._gridInfos.MultiSelect = false;
            this._gridInfos.Name = "_gridInfos";
            this._gridInfos.ReadOnly = true;
            this._gridInfos.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this._gridInfos.RowHeadersVisible = false;
            this._gridInfos.Size = new System.Drawing.Size(716, 385);
            this._gridInfos.TabIndex = 3;
            // 
            // informacoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gridInfos);
            this.Controls.Add(this.titleDash);
            this.Name = "informacoes";
            this.Size = new System.Drawing.Size(716, 479);
            this.Load += new System.EventHandler(this.informacoes_Load);
            this.titleDash.ResumeLayout(false);
            this.titleDash.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridInfos)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
