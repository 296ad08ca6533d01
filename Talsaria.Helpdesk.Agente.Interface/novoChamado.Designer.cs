namespace Talsaria.Helpdesk.Agente.Interface
{
    partial class novoChamado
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
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(novoChamado));
            this._btnCriaChamado = new Bunifu.Framework.UI.BunifuFlatButton();
            this.titleDash = new System.Windows.Forms.Panel();
            this._imgAlerta = new System.Windows.Forms.PictureBox();
            this._lblAlerta = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.txtSubtituloNovoChamado = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.txtNovoChamado = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.textDescChamado = new WindowsFormsControlLibrary1.BunifuCustomTextbox();
            this.lblContato = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.lblEmail = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.lblTelefone = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.btnCancelar = new Bunifu.Framework.UI.BunifuFlatButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.textNomeArquivo = new System.Windows.Forms.Label();
            this.imgArquivo = new System.Windows.Forms.PictureBox();
            this._btnRemoveFile = new Bunifu.Framework.UI.BunifuFlatButton();
            this.btnAnexarArquivo = new Bunifu.Framework.UI.BunifuFlatButton();
            this.lblDescricaoChamado = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._timerMsg = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this._notifica = new System.Windows.Forms.NotifyIcon(this.components);
            this._anexoChamado = new System.Windows.Forms.OpenFileDialog();
            this.textNomeContato = new Bunifu.Framework.UI.BunifuMaterialTextbox();
            this.textEmail = new Bunifu.Framework.UI.BunifuMaterialTextbox();
            this.textTelefone = new Bunifu.Framework.UI.BunifuMaterialTextbox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblOpcional = new System.Windows.Forms.Label();
            this._timerDesbilitaBotao = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this._lblCatPrimaria = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._lblCatSecundaria = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._dropCatPrimaria = new System.Windows.Forms.ComboBox();
            this._dropCatSecundaria = new System.Windows.Forms.ComboBox();
            this.lblAssunto = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.textAssunto = new Bunifu.Framework.UI.BunifuMaterialTextbox();
            this.titleDash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._imgAlerta)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgArquivo)).BeginInit();
            this.SuspendLayout();
            // 
            // _btnCriaChamado
            // 
            this._btnCriaChamado.Activecolor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(84)))), ((int)(((byte)(106)))));
            this._btnCriaChamado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this._btnCriaChamado.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnCriaChamado.BorderRadius = 7;
            this._btnCriaChamado.ButtonText = "Criar chamado";
            this._btnCriaChamado.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnCriaChamado.DisabledColor = System.Drawing.Color.Gray;
            this._btnCriaChamado.Iconcolor = System.Drawing.Color.Transparent;
            this._btnCriaChamado.Iconimage = null;
            this._btnCriaChamado.Iconimage_right = null;
            this._btnCriaChamado.Iconimage_right_Selected = null;
            this._btnCriaChamado.Iconimage_Selected = null;
            this._btnCriaChamado.IconRightVisible = true;
            this._btnCriaChamado.IconRightZoom = 0D;
            this._btnCriaChamado.IconVisible = true;
            this._btnCriaChamado.IconZoom = 50D;
            this._btnCriaChamado.IsTab = false;
            this._btnCriaChamado.Location = new System.Drawing.Point(507, 21);
            this._btnCriaChamado.Name = "_btnCriaChamado";
            this._btnCriaChamado.Normalcolor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this._btnCriaChamado.OnHovercolor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this._btnCriaChamado.OnHoverTextColor = System.Drawing.Color.White;
            this._btnCriaChamado.selected = false;
            this._btnCriaChamado.Size = new System.Drawing.Size(174, 37);
            this._btnCriaChamado.TabIndex = 9;
            this._btnCriaChamado.Text = "Criar chamado";
            this._btnCriaChamado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._btnCriaChamado.Textcolor = System.Drawing.Color.White;
            this._btnCriaChamado.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnCriaChamado.Click += new System.EventHandler(this._btnCriaChamado_Click);
            // 
            // titleDash
            // 
            this.titleDash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(238)))));
            this.titleDash.Controls.Add(this._imgAlerta);
            this.titleDash.Controls.Add(this._lblAlerta);
            this.titleDash.Controls.Add(this.txtSubtituloNovoChamado);
            this.titleDash.Controls.Add(this.txtNovoChamado);
            this.titleDash.Location = new System.Drawing.Point(0, 0);
            this.titleDash.Name = "titleDash";
            this.titleDash.Size = new System.Drawing.Size(716, 79);
            this.titleDash.TabIndex = 1;
            // 
            // _imgAlerta
            // 
            this._imgAlerta.Image = global::Talsaria.Helpdesk.Agente.Interface.Properties.Resources.icone_alerta;
            this._imgAlerta.Location = new System.Drawing.Point(28, 16);
            this._imgAlerta.Name = "_imgAlerta";
            this._imgAlerta.Size = new System.Drawing.Size(59, 50);
            this._imgAlerta.TabIndex = 3;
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
            this._lblAlerta.TabIndex = 2;
            this._lblAlerta.Visible = false;
            // 
            // txtSubtituloNovoChamado
            // 
            this.txtSubtituloNovoChamado.AutoSize = true;
            this.txtSubtituloNovoChamado.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSubtituloNovoChamado.Location = new System.Drawing.Point(48, 45);
            this.txtSubtituloNovoChamado.Name = "txtSubtituloNovoChamado";
            this.txtSubtituloNovoChamado.Size = new System.Drawing.Size(252, 20);
            this.txtSubtituloNovoChamado.TabIndex = 1;
            this.txtSubtituloNovoChamado.Text = "Painel para abertura de chamados";
            // 
            // txtNovoChamado
            // 
            this.txtNovoChamado.AutoSize = true;
            this.txtNovoChamado.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNovoChamado.Location = new System.Drawing.Point(47, 16);
            this.txtNovoChamado.Name = "txtNovoChamado";
            this.txtNovoChamado.Size = new System.Drawing.Size(180, 29);
            this.txtNovoChamado.TabIndex = 0;
            this.txtNovoChamado.Text = "Novo Chamado";
            // 
            // textDescChamado
            // 
            this.textDescChamado.BorderColor = System.Drawing.Color.Silver;
            this.textDescChamado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textDescChamado.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textDescChamado.Location = new System.Drawing.Point(18, 173);
            this.textDescChamado.Multiline = true;
            this.textDescChamado.Name = "textDescChamado";
            this.textDescChamado.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textDescChamado.Size = new System.Drawing.Size(452, 208);
            this.textDescChamado.TabIndex = 2;
            // 
            // lblContato
            // 
            this.lblContato.AutoSize = true;
            this.lblContato.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.lblContato.Location = new System.Drawing.Point(486, 92);
            this.lblContato.Name = "lblContato";
            this.lblContato.Size = new System.Drawing.Size(133, 17);
            this.lblContato.TabIndex = 6;
            this.lblContato.Text = "Nome para contato:";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.lblEmail.Location = new System.Drawing.Point(486, 153);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(51, 17);
            this.lblEmail.TabIndex = 7;
            this.lblEmail.Text = "E-mail:";
            // 
            // lblTelefone
            // 
            this.lblTelefone.AutoSize = true;
            this.lblTelefone.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.lblTelefone.Location = new System.Drawing.Point(486, 222);
            this.lblTelefone.Name = "lblTelefone";
            this.lblTelefone.Size = new System.Drawing.Size(68, 17);
            this.lblTelefone.TabIndex = 8;
            this.lblTelefone.Text = "Telefone:";
            // 
            // btnCancelar
            // 
            this.btnCancelar.Activecolor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(84)))), ((int)(((byte)(106)))));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(84)))), ((int)(((byte)(106)))));
            this.btnCancelar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancelar.BorderRadius = 7;
            this.btnCancelar.ButtonText = "Cancelar";
            this.btnCancelar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancelar.DisabledColor = System.Drawing.Color.Gray;
            this.btnCancelar.Iconcolor = System.Drawing.Color.Transparent;
            this.btnCancelar.Iconimage = null;
            this.btnCancelar.Iconimage_right = null;
            this.btnCancelar.Iconimage_right_Selected = null;
            this.btnCancelar.Iconimage_Selected = null;
            this.btnCancelar.IconRightVisible = true;
            this.btnCancelar.IconRightZoom = 0D;
            this.btnCancelar.IconVisible = true;
            this.btnCancelar.IconZoom = 50D;
            this.btnCancelar.IsTab = false;
            this.btnCancelar.Location = new System.Drawing.Point(384, 21);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Normalcolor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(84)))), ((int)(((byte)(106)))));
            this.btnCancelar.OnHovercolor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(104)))), ((int)(((byte)(106)))));
            this.btnCancelar.OnHoverTextColor = System.Drawing.Color.White;
            this.btnCancelar.selected = false;
            this.btnCancelar.Size = new System.Drawing.Size(117, 37);
            this.btnCancelar.TabIndex = 10;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancelar.Textcolor = System.Drawing.Color.White;
            this.btnCancelar.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(235)))), ((int)(((byte)(240)))));
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this._btnCriaChamado);
            this.panel1.Controls.Add(this.btnAnexarArquivo);
            this.panel1.Controls.Add(this.btnCancelar);
            this.panel1.Location = new System.Drawing.Point(0, 398);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(716, 81);
            this.panel1.TabIndex = 9;
            this.panel1.Tag = "TESTE";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.textNomeArquivo);
            this.panel2.Controls.Add(this.imgArquivo);
            this.panel2.Controls.Add(this._btnRemoveFile);
            this.panel2.Location = new System.Drawing.Point(188, 21);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(176, 37);
            this.panel2.TabIndex = 9;
            this.panel2.Visible = false;
            // 
            // textNomeArquivo
            // 
            this.textNomeArquivo.Location = new System.Drawing.Point(54, 12);
            this.textNomeArquivo.Name = "textNomeArquivo";
            this.textNomeArquivo.Size = new System.Drawing.Size(121, 14);
            this.textNomeArquivo.TabIndex = 10;
            this.textNomeArquivo.Text = "label1";
            this.toolTip1.SetToolTip(this.textNomeArquivo, "TESTE");
            // 
            // imgArquivo
            // 
            this.imgArquivo.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgArquivo.ErrorImage = ((System.Drawing.Image)(resources.GetObject("imgArquivo.ErrorImage")));
            this.imgArquivo.Image = global::Talsaria.Helpdesk.Agente.Interface.Properties.Resources.icone_arquivo;
            this.imgArquivo.InitialImage = ((System.Drawing.Image)(resources.GetObject("imgArquivo.InitialImage")));
            this.imgArquivo.Location = new System.Drawing.Point(30, 0);
            this.imgArquivo.Name = "imgArquivo";
            this.imgArquivo.Size = new System.Drawing.Size(25, 37);
            this.imgArquivo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgArquivo.TabIndex = 9;
            this.imgArquivo.TabStop = false;
            // 
            // _btnRemoveFile
            // 
            this._btnRemoveFile.Activecolor = System.Drawing.Color.Red;
            this._btnRemoveFile.BackColor = System.Drawing.Color.Red;
            this._btnRemoveFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnRemoveFile.BorderRadius = 7;
            this._btnRemoveFile.ButtonText = "X";
            this._btnRemoveFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this._btnRemoveFile.DisabledColor = System.Drawing.Color.Gray;
            this._btnRemoveFile.Dock = System.Windows.Forms.DockStyle.Left;
            this._btnRemoveFile.Iconcolor = System.Drawing.Color.Transparent;
            this._btnRemoveFile.Iconimage = null;
            this._btnRemoveFile.Iconimage_right = null;
            this._btnRemoveFile.Iconimage_right_Selected = null;
            this._btnRemoveFile.Iconimage_Selected = null;
            this._btnRemoveFile.IconRightVisible = true;
            this._btnRemoveFile.IconRightZoom = 0D;
            this._btnRemoveFile.IconVisible = true;
            this._btnRemoveFile.IconZoom = 50D;
            this._btnRemoveFile.IsTab = false;
            this._btnRemoveFile.Location = new System.Drawing.Point(0, 0);
            this._btnRemoveFile.Name = "_btnRemoveFile";
            this._btnRemoveFile.Normalcolor = System.Drawing.Color.Red;
            this._btnRemoveFile.OnHovercolor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this._btnRemoveFile.OnHoverTextColor = System.Drawing.Color.White;
            this._btnRemoveFile.selected = false;
            this._btnRemoveFile.Size = new System.Drawing.Size(30, 37);
            this._btnRemoveFile.TabIndex = 11;
            this._btnRemoveFile.Text = "X";
            this._btnRemoveFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._btnRemoveFile.Textcolor = System.Drawing.Color.White;
            this._btnRemoveFile.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolTip1.SetToolTip(this._btnRemoveFile, "Clique para remover o arquivo.");
            this._btnRemoveFile.Visible = false;
            this._btnRemoveFile.Click += new System.EventHandler(this._btnRemoveFile_Click);
            // 
            // btnAnexarArquivo
            // 
            this.btnAnexarArquivo.Activecolor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(84)))), ((int)(((byte)(106)))));
            this.btnAnexarArquivo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(84)))), ((int)(((byte)(106)))));
            this.btnAnexarArquivo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnAnexarArquivo.BorderRadius = 7;
            this.btnAnexarArquivo.ButtonText = "Anexar arquivo";
            this.btnAnexarArquivo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAnexarArquivo.DisabledColor = System.Drawing.Color.Gray;
            this.btnAnexarArquivo.Iconcolor = System.Drawing.Color.Transparent;
            this.btnAnexarArquivo.Iconimage = global::Talsaria.Helpdesk.Agente.Interface.Properties.Resources.icone_anexo;
            this.btnAnexarArquivo.Iconimage_right = null;
            this.btnAnexarArquivo.Iconimage_right_Selected = null;
            this.btnAnexarArquivo.Iconimage_Selected = null;
            this.btnAnexarArquivo.IconRightVisible = true;
            this.btnAnexarArquivo.IconRightZoom = 0D;
            this.btnAnexarArquivo.IconVisible = true;
            this.btnAnexarArquivo.IconZoom = 50D;
            this.btnAnexarArquivo.IsTab = false;
            this.btnAnexarArquivo.Location = new System.Drawing.Point(28, 21);
            this.btnAnexarArquivo.Name = "btnAnexarArquivo";
            this.btnAnexarArquivo.Normalcolor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(84)))), ((int)(((byte)(106)))));
            this.btnAnexarArquivo.OnHovercolor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(104)))), ((int)(((byte)(106)))));
            this.btnAnexarArquivo.OnHoverTextColor = System.Drawing.Color.White;
            this.btnAnexarArquivo.selected = false;
            this.btnAnexarArquivo.Size = new System.Drawing.Size(154, 37);
            this.btnAnexarArquivo.TabIndex = 8;
            this.btnAnexarArquivo.Text = "Anexar arquivo";
            this.btnAnexarArquivo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAnexarArquivo.Textcolor = System.Drawing.Color.White;
            this.btnAnexarArquivo.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAnexarArquivo.Click += new System.EventHandler(this.btnAnexarArquivo_Click);
            // 
            // lblDescricaoChamado
            // 
            this.lblDescricaoChamado.AutoSize = true;
            this.lblDescricaoChamado.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.lblDescricaoChamado.Location = new System.Drawing.Point(15, 153);
            this.lblDescricaoChamado.Name = "lblDescricaoChamado";
            this.lblDescricaoChamado.Size = new System.Drawing.Size(157, 17);
            this.lblDescricaoChamado.TabIndex = 10;
            this.lblDescricaoChamado.Text = "Descrição do chamado:";
            // 
            // _timerMsg
            // 
            this._timerMsg.Interval = 10000;
            this._timerMsg.Tick += new System.EventHandler(this._timerMsg_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // _notifica
            // 
            this._notifica.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this._notifica.Visible = true;
            // 
            // _anexoChamado
            // 
            this._anexoChamado.Filter = "Documentos e Imagens | *.png;*.gif;*.jpeg;*.jpg;*.pdf;*.doc;*.docx;*.txt;*.xls;*.x" +
    "lsx;*.xml;*.json;*.msg;*.zip;*.rar;*.csv;*.ret;*.rem;*.otp;*.odf;*.odb;*.oxt;";
            this._anexoChamado.Title = "Selecione um arquivo para anexar ao chamado";
            // 
            // textNomeContato
            // 
            this.textNomeContato.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textNomeContato.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textNomeContato.ForeColor = System.Drawing.Color.Black;
            this.textNomeContato.isPassword = false;
            this.textNomeContato.LineFocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.textNomeContato.LineIdleColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.textNomeContato.LineMouseHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.textNomeContato.LineThickness = 3;
            this.textNomeContato.Location = new System.Drawing.Point(486, 112);
            this.textNomeContato.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textNomeContato.Name = "textNomeContato";
            this.textNomeContato.Size = new System.Drawing.Size(215, 25);
            this.textNomeContato.TabIndex = 3;
            this.textNomeContato.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textNomeContato.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textNomeContato_KeyPress);
            // 
            // textEmail
            // 
            this.textEmail.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textEmail.ForeColor = System.Drawing.Color.Black;
            this.textEmail.isPassword = false;
            this.textEmail.LineFocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.textEmail.LineIdleColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.textEmail.LineMouseHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.textEmail.LineThickness = 3;
            this.textEmail.Location = new System.Drawing.Point(486, 173);
            this.textEmail.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textEmail.Name = "textEmail";
            this.textEmail.Size = new System.Drawing.Size(215, 25);
            this.textEmail.TabIndex = 4;
            this.textEmail.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textEmail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEmail_KeyPress);
            // 
            // textTelefone
            // 
            this.textTelefone.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textTelefone.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textTelefone.ForeColor = System.Drawing.Color.Black;
            this.textTelefone.isPassword = false;
            this.textTelefone.LineFocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.textTelefone.LineIdleColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.textTelefone.LineMouseHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.textTelefone.LineThickness = 3;
            this.textTelefone.Location = new System.Drawing.Point(486, 242);
            this.textTelefone.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textTelefone.Name = "textTelefone";
            this.textTelefone.Size = new System.Drawing.Size(215, 25);
            this.textTelefone.TabIndex = 5;
            this.textTelefone.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textTelefone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textTelefone_KeyPress);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.ReshowDelay = 100;
            this.toolTip1.Tag = "";
            // 
            // lblOpcional
            // 
            this.lblOpcional.AutoSize = true;
            this.lblOpcional.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.lblOpcional.Location = new System.Drawing.Point(555, 225);
            this.lblOpcional.Name = "lblOpcional";
            this.lblOpcional.Size = new System.Drawing.Size(55, 13);
            this.lblOpcional.TabIndex = 11;
            this.lblOpcional.Text = "(Opcional)";
            // 
            // _timerDesbilitaBotao
            // 
            this._timerDesbilitaBotao.Tick += new System.EventHandler(this._timerDesbilitaBotao_Tick);
            // 
            // _lblCatPrimaria
            // 
            this._lblCatPrimaria.AutoSize = true;
            this._lblCatPrimaria.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this._lblCatPrimaria.Location = new System.Drawing.Point(486, 280);
            this._lblCatPrimaria.Name = "_lblCatPrimaria";
            this._lblCatPrimaria.Size = new System.Drawing.Size(129, 17);
            this._lblCatPrimaria.TabIndex = 14;
            this._lblCatPrimaria.Text = "Categoria Primária:";
            this._lblCatPrimaria.Visible = false;
            // 
            // _lblCatSecundaria
            // 
            this._lblCatSecundaria.AutoSize = true;
            this._lblCatSecundaria.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this._lblCatSecundaria.Location = new System.Drawing.Point(486, 336);
            this._lblCatSecundaria.Name = "_lblCatSecundaria";
            this._lblCatSecundaria.Size = new System.Drawing.Size(149, 17);
            this._lblCatSecundaria.TabIndex = 15;
            this._lblCatSecundaria.Text = "Categoria Secundária:";
            this._lblCatSecundaria.Visible = false;
            // 
            // _dropCatPrimaria
            // 
            this._dropCatPrimaria.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(238)))));
            this._dropCatPrimaria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._dropCatPrimaria.ForeColor = System.Drawing.Color.Black;
            this._dropCatPrimaria.FormattingEnabled = true;
            this._dropCatPrimaria.Location = new System.Drawing.Point(486, 300);
            this._dropCatPrimaria.Name = "_dropCatPrimaria";
            this._dropCatPrimaria.Size = new System.Drawing.Size(215, 21);
            this._dropCatPrimaria.TabIndex = 6;
            this._dropCatPrimaria.Visible = false;
            this._dropCatPrimaria.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this._dropCatPrimaria.MouseHover += new System.EventHandler(this._dropCatPrimaria_MouseHover);
            // 
            // _dropCatSecundaria
            // 
            this._dropCatSecundaria.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(238)))));
            this._dropCatSecundaria.Cursor = System.Windows.Forms.Cursors.Hand;
            this._dropCatSecundaria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._dropCatSecundaria.ForeColor = System.Drawing.Color.Black;
            this._dropCatSecundaria.FormattingEnabled = true;
            this._dropCatSecundaria.Location = new System.Drawing.Point(486, 360);
            this._dropCatSecundaria.Name = "_dropCatSecundaria";
            this._dropCatSecundaria.Size = new System.Drawing.Size(215, 21);
            this._dropCatSecundaria.TabIndex = 7;
            this._dropCatSecundaria.Visible = false;
            // 
            // lblAssunto
            // 
            this.lblAssunto.AutoSize = true;
            this.lblAssunto.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
            this.lblAssunto.Location = new System.Drawing.Point(15, 92);
            this.lblAssunto.Name = "lblAssunto";
            this.lblAssunto.Size = new System.Drawing.Size(145, 17);
            this.lblAssunto.TabIndex = 19;
            this.lblAssunto.Text = "Assunto do chamado:";
            // 
            // textAssunto
            // 
            this.textAssunto.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textAssunto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textAssunto.ForeColor = System.Drawing.Color.Black;
            this.textAssunto.isPassword = false;
            this.textAssunto.LineFocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.textAssunto.LineIdleColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.textAssunto.LineMouseHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.textAssunto.LineThickness = 3;
            this.textAssunto.Location = new System.Drawing.Point(18, 112);
            this.textAssunto.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.textAssunto.Name = "textAssunto";
            this.textAssunto.Size = new System.Drawing.Size(452, 25);
            this.textAssunto.TabIndex = 1;
            this.textAssunto.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // novoChamado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.textAssunto);
            this.Controls.Add(this.lblAssunto);
            this.Controls.Add(this._dropCatSecundaria);
            this.Controls.Add(this._dropCatPrimaria);
            this.Controls.Add(this._lblCatSecundaria);
            this.Controls.Add(this._lblCatPrimaria);
            this.Controls.Add(this.lblOpcional);
            this.Controls.Add(this.textTelefone);
            this.Controls.Add(this.textEmail);
            this.Controls.Add(this.textNomeContato);
            this.Controls.Add(this.lblDescricaoChamado);
            this.Controls.Add(this.lblTelefone);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblContato);
            this.Controls.Add(this.textDescChamado);
            this.Controls.Add(this.titleDash);
            this.Controls.Add(this.panel1);
            this.Name = "novoChamado";
            this.Size = new System.Drawing.Size(716, 479);
            this.Load += new System.EventHandler(this.novoChamado_Load_1);
            this.titleDash.ResumeLayout(false);
            this.titleDash.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._imgAlerta)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgArquivo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel titleDash;
        private Bunifu.Framework.UI.BunifuCustomLabel txtSubtituloNovoChamado;
        private Bunifu.Framework.UI.BunifuCustomLabel txtNovoChamado;
        private WindowsFormsControlLibrary1.BunifuCustomTextbox textDescChamado;
        private Bunifu.Framework.UI.BunifuCustomLabel lblContato;
        private Bunifu.Framework.UI.BunifuCustomLabel lblEmail;
        private Bunifu.Framework.UI.BunifuCustomLabel lblTelefone;
        private Bunifu.Framework.UI.BunifuFlatButton btnCancelar;
        private Bunifu.Framework.UI.BunifuFlatButton btnAnexarArquivo;
        private System.Windows.Forms.Panel panel1;
        private Bunifu.Framework.UI.BunifuCustomLabel lblDescricaoChamado;
        private System.Windows.Forms.Timer _timerMsg;
        private Bunifu.Framework.UI.BunifuCustomLabel _lblAlerta;
        private System.Windows.Forms.PictureBox _imgAlerta;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.NotifyIcon _notifica;
        private System.Windows.Forms.OpenFileDialog _anexoChamado;
        private Bunifu.Framework.UI.BunifuFlatButton _btnCriaChamado;
        private Bunifu.Framework.UI.BunifuFlatButton _btnRemoveFile;
        private Bunifu.Framework.UI.BunifuMaterialTextbox textNomeContato;
        private Bunifu.Framework.UI.BunifuMaterialTextbox textEmail;
        private Bunifu.Framework.UI.BunifuMaterialTextbox textTelefone;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label textNomeArquivo;
        private System.Windows.Forms.PictureBox imgArquivo;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblOpcional;
        private System.Windows.Forms.Timer _timerDesbilitaBotao;
        private System.Windows.Forms.Timer timer1;
        private Bunifu.Framework.UI.BunifuCustomLabel _lblCatPrimaria;
        private Bunifu.Framework.UI.BunifuCustomLabel _lblCatSecundaria;
        private System.Windows.Forms.ComboBox _dropCatPrimaria;
        private System.Windows.Forms.ComboBox _dropCatSecundaria;
        private Bunifu.Framework.UI.BunifuCustomLabel lblAssunto;
        private Bunifu.Framework.UI.BunifuMaterialTextbox textAssunto;
    }
}
