using Bunifu.Framework;

namespace Talsaria.Helpdesk.Agente.Interface
{
    partial class detalhesChamado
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            BunifuAnimatorNS.Animation animation1 = new BunifuAnimatorNS.Animation();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(detalhesChamado));
            this._titutloDetalhes = new System.Windows.Forms.Panel();
            this.btnVoltar = new Bunifu.Framework.UI.BunifuImageButton();
            this._lblAlerta = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._imgAlerta = new System.Windows.Forms.PictureBox();
            this.txtTecnico = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._lblTecnico = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.txtCategoriaSecundaria = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._lblCategoriaSecundaria = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.txtStatus = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._lblStatus = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.txtCategoriaPrimaria = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._lblCategoriaPrimaria = new Bunifu.Framework.UI.BunifuCustomLabel();
            this.txtContato = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._lblNomeContato = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._codChamado = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._btnSalvarAcompanhamento = new System.Windows.Forms.Button();
            this.bunifuElipse1 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this._panelAcompanhamentos = new System.Windows.Forms.Panel();
            this._txtNome = new Bunifu.Framework.UI.BunifuCustomLabel();
            this._timerMsg = new System.Windows.Forms.Timer(this.components);
            this._txtNomeAcompanhamento = new Bunifu.Framework.UI.BunifuMaterialTextbox();
            this._txtAcompanhamento = new WindowsFormsControlLibrary1.BunifuCustomTextbox();
            this.transition = new BunifuAnimatorNS.BunifuTransition(this.components);
            this._panAcompanhamento = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this._btnReabrirChamado = new System.Windows.Forms.Button();
            this._btnNovoAcompanhamento = new Bunifu.Framework.UI.BunifuFlatButton();
            this.bunifuElipse2 = new Bunifu.Framework.UI.BunifuElipse(this.components);
            this._anexoAcompanhamento = new System.Windows.Forms.OpenFileDialog();
            this._titutloDetalhes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVoltar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._imgAlerta)).BeginInit();
            this._panAcompanhamento.SuspendLayout();
            this.SuspendLayout();
            // 
            // _titutloDetalhes
            // 
            this._titutloDetalhes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(225)))), ((int)(((byte)(238)))));
            this._titutloDetalhes.Controls.Add(this.btnVoltar);
            this._titutloDetalhes.Controls.Add(this._lblAlerta);
            this._titutloDetalhes.Controls.Add(this._imgAlerta);
            this._titutloDetalhes.Controls.Add(this.txtTecnico);
            this._titutloDetalhes.Controls.Add(this._lblTecnico);
            this._titutloDetalhes.Controls.Add(this.txtCategoriaSecundaria);
            this._titutloDetalhes.Controls.Add(this._lblCategoriaSecundaria);
            this._titutloDetalhes.Controls.Add(this.txtStatus);
            this._titutloDetalhes.Controls.Add(this._lblStatus);
            this._titutloDetalhes.Controls.Add(this.txtCategoriaPrimaria);
            this._titutloDetalhes.Controls.Add(this._lblCategoriaPrimaria);
            this._titutloDetalhes.Controls.Add(this.txtContato);
            this._titutloDetalhes.Controls.Add(this._lblNomeContato);
            this._titutloDetalhes.Controls.Add(this._codChamado);
            this.transition.SetDecoration(this._titutloDetalhes, BunifuAnimatorNS.DecorationType.None);
            this._titutloDetalhes.Dock = System.Windows.Forms.DockStyle.Top;
            this._titutloDetalhes.Location = new System.Drawing.Point(0, 0);
            this._titutloDetalhes.Name = "_titutloDetalhes";
            this._titutloDetalhes.Size = new System.Drawing.Size(716, 79);
            this._titutloDetalhes.TabIndex = 3;
            // 
            // btnVoltar
            // 
            this.btnVoltar.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnVoltar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnVoltar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.transition.SetDecoration(this.btnVoltar, BunifuAnimatorNS.DecorationType.None);
            this.btnVoltar.Image = global::Talsaria.Helpdesk.Agente.Interface.Properties.Resources.botao_voltar;
            this.btnVoltar.ImageActive = null;
            this.btnVoltar.Location = new System.Drawing.Point(0, 0);
            this.btnVoltar.Name = "btnVoltar";
            this.btnVoltar.Size = new System.Drawing.Size(35, 79);
            this.btnVoltar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnVoltar.TabIndex = 17;
            this.btnVoltar.TabStop = false;
            this.btnVoltar.Zoom = 10;
            this.btnVoltar.Click += new System.EventHandler(this.btnVoltar_Click);
            // 
            // _lblAlerta
            // 
            this._lblAlerta.AutoSize = true;
            this.transition.SetDecoration(this._lblAlerta, BunifuAnimatorNS.DecorationType.None);
            this._lblAlerta.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAlerta.Location = new System.Drawing.Point(142, 28);
            this._lblAlerta.Name = "_lblAlerta";
            this._lblAlerta.Size = new System.Drawing.Size(116, 16);
            this._lblAlerta.TabIndex = 16;
            this._lblAlerta.Text = "retertertertertert";
            this._lblAlerta.Visible = false;
            // 
            // _imgAlerta
            // 
            this.transition.SetDecoration(this._imgAlerta, BunifuAnimatorNS.DecorationType.None);
            this._imgAlerta.Image = global::Talsaria.Helpdesk.Agente.Interface.Properties.Resources.icone_certo;
            this._imgAlerta.Location = new System.Drawing.Point(71, 18);
            this._imgAlerta.Name = "_imgAlerta";
            this._imgAlerta.Size = new System.Drawing.Size(59, 50);
            this._imgAlerta.TabIndex = 15;
            this._imgAlerta.TabStop = false;
            this._imgAlerta.Visible = false;
            // 
            // txtTecnico
            // 
            this.txtTecnico.AutoSize = true;
            this.transition.SetDecoration(this.txtTecnico, BunifuAnimatorNS.DecorationType.None);
            this.txtTecnico.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTecnico.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.txtTecnico.Location = new System.Drawing.Point(83, 44);
            this.txtTecnico.Name = "txtTecnico";
            this.txtTecnico.Size = new System.Drawing.Size(64, 16);
            this.txtTecnico.TabIndex = 14;
            this.txtTecnico.Text = "Técnico";
            // 
            // _lblTecnico
            // 
            this._lblTecnico.AutoSize = true;
            this.transition.SetDecoration(this._lblTecnico, BunifuAnimatorNS.DecorationType.None);
            this._lblTecnico.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTecnico.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this._lblTecnico.Location = new System.Drawing.Point(83, 61);
            this._lblTecnico.Name = "_lblTecnico";
            this._lblTecnico.Size = new System.Drawing.Size(72, 15);
            this._lblTecnico.TabIndex = 13;
            this._lblTecnico.Text = "Joana Ribeiro";
            // 
            // txtCategoriaSecundaria
            // 
            this.txtCategoriaSecundaria.AutoSize = true;
            this.transition.SetDecoration(this.txtCategoriaSecundaria, BunifuAnimatorNS.DecorationType.None);
            this.txtCategoriaSecundaria.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCategoriaSecundaria.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.txtCategoriaSecundaria.Location = new System.Drawing.Point(459, 44);
            this.txtCategoriaSecundaria.Name = "txtCategoriaSecundaria";
            this.txtCategoriaSecundaria.Size = new System.Drawing.Size(157, 16);
            this.txtCategoriaSecundaria.TabIndex = 12;
            this.txtCategoriaSecundaria.Text = "Categoria secundária";
            // 
            // _lblCategoriaSecundaria
            // 
            this._lblCategoriaSecundaria.AutoSize = true;
            this.transition.SetDecoration(this._lblCategoriaSecundaria, BunifuAnimatorNS.DecorationType.None);
            this._lblCategoriaSecundaria.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCategoriaSecundaria.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this._lblCategoriaSecundaria.Location = new System.Drawing.Point(459, 61);
            this._lblCategoriaSecundaria.Name = "_lblCategoriaSecundaria";
            this._lblCategoriaSecundaria.Size = new System.Drawing.Size(110, 15);
            this._lblCategoriaSecundaria.TabIndex = 11;
            this._lblCategoriaSecundaria.Text = "Servidores de rede";
            // 
            // txtStatus
            // 
            this.txtStatus.AutoSize = true;
            this.transition.SetDecoration(this.txtStatus, BunifuAnimatorNS.DecorationType.None);
            this.txtStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.txtStatus.Location = new System.Drawing.Point(459, 4);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new System.Drawing.Size(51, 16);
            this.txtStatus.TabIndex = 10;
            this.txtStatus.Text = "Status";
            // 
            // _lblStatus
            // 
            this._lblStatus.AutoSize = true;
            this.transition.SetDecoration(this._lblStatus, BunifuAnimatorNS.DecorationType.None);
            this._lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this._lblStatus.Location = new System.Drawing.Point(459, 23);
            this._lblStatus.Name = "_lblStatus";
            this._lblStatus.Size = new System.Drawing.Size(96, 15);
            this._lblStatus.TabIndex = 9;
            this._lblStatus.Text = "Ag. Atendimento";
            // 
            // txtCategoriaPrimaria
            // 
            this.txtCategoriaPrimaria.AutoSize = true;
            this.transition.SetDecoration(this.txtCategoriaPrimaria, BunifuAnimatorNS.DecorationType.None);
            this.txtCategoriaPrimaria.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCategoriaPrimaria.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.txtCategoriaPrimaria.Location = new System.Drawing.Point(253, 44);
            this.txtCategoriaPrimaria.Name = "txtCategoriaPrimaria";
            this.txtCategoriaPrimaria.Size = new System.Drawing.Size(137, 16);
            this.txtCategoriaPrimaria.TabIndex = 8;
            this.txtCategoriaPrimaria.Text = "Categoria primária";
            // 
            // _lblCategoriaPrimaria
            // 
            this._lblCategoriaPrimaria.AutoSize = true;
            this.transition.SetDecoration(this._lblCategoriaPrimaria, BunifuAnimatorNS.DecorationType.None);
            this._lblCategoriaPrimaria.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblCategoriaPrimaria.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this._lblCategoriaPrimaria.Location = new System.Drawing.Point(253, 61);
            this._lblCategoriaPrimaria.Name = "_lblCategoriaPrimaria";
            this._lblCategoriaPrimaria.Size = new System.Drawing.Size(110, 15);
            this._lblCategoriaPrimaria.TabIndex = 7;
            this._lblCategoriaPrimaria.Text = "Servidores de rede";
            // 
            // txtContato
            // 
            this.txtContato.AutoSize = true;
            this.transition.SetDecoration(this.txtContato, BunifuAnimatorNS.DecorationType.None);
            this.txtContato.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtContato.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this.txtContato.Location = new System.Drawing.Point(253, 4);
            this.txtContato.Name = "txtContato";
            this.txtContato.Size = new System.Drawing.Size(61, 16);
            this.txtContato.TabIndex = 6;
            this.txtContato.Text = "Contato";
            // 
            // _lblNomeContato
            // 
            this._lblNomeContato.AutoSize = true;
            this.transition.SetDecoration(this._lblNomeContato, BunifuAnimatorNS.DecorationType.None);
            this._lblNomeContato.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblNomeContato.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this._lblNomeContato.Location = new System.Drawing.Point(253, 23);
            this._lblNomeContato.Name = "_lblNomeContato";
            this._lblNomeContato.Size = new System.Drawing.Size(72, 15);
            this._lblNomeContato.TabIndex = 1;
            this._lblNomeContato.Text = "Joana Ribeiro";
            // 
            // _codChamado
            // 
            this._codChamado.AutoSize = true;
            this.transition.SetDecoration(this._codChamado, BunifuAnimatorNS.DecorationType.None);
            this._codChamado.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._codChamado.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this._codChamado.Location = new System.Drawing.Point(72, 8);
            this._codChamado.Name = "_codChamado";
            this._codChamado.Size = new System.Drawing.Size(97, 29);
            this._codChamado.TabIndex = 0;
            this._codChamado.Text = "#11250";
            // 
            // _btnSalvarAcompanhamento
            // 
            this._btnSalvarAcompanhamento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this._btnSalvarAcompanhamento.Cursor = System.Windows.Forms.Cursors.Hand;
            this.transition.SetDecoration(this._btnSalvarAcompanhamento, BunifuAnimatorNS.DecorationType.None);
            this._btnSalvarAcompanhamento.Enabled = false;
            this._btnSalvarAcompanhamento.FlatAppearance.BorderSize = 0;
            this._btnSalvarAcompanhamento.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnSalvarAcompanhamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnSalvarAcompanhamento.ForeColor = System.Drawing.Color.White;
            this._btnSalvarAcompanhamento.Location = new System.Drawing.Point(618, 54);
            this._btnSalvarAcompanhamento.Name = "_btnSalvarAcompanhamento";
            this._btnSalvarAcompanhamento.Size = new System.Drawing.Size(93, 28);
            this._btnSalvarAcompanhamento.TabIndex = 5;
            this._btnSalvarAcompanhamento.Text = "Salvar";
            this._btnSalvarAcompanhamento.UseVisualStyleBackColor = false;
            this._btnSalvarAcompanhamento.Visible = false;
            this._btnSalvarAcompanhamento.Click += new System.EventHandler(this._btnSalvarAcompanhamento_Click);
            // 
            // bunifuElipse1
            // 
            this.bunifuElipse1.ElipseRadius = 15;
            this.bunifuElipse1.TargetControl = this._btnSalvarAcompanhamento;
            // 
            // _panelAcompanhamentos
            // 
            this._panelAcompanhamentos.AutoScroll = true;
            this.transition.SetDecoration(this._panelAcompanhamentos, BunifuAnimatorNS.DecorationType.None);
            this._panelAcompanhamentos.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panelAcompanhamentos.Location = new System.Drawing.Point(0, 173);
            this._panelAcompanhamentos.Name = "_panelAcompanhamentos";
            this._panelAcompanhamentos.Size = new System.Drawing.Size(716, 306);
            this._panelAcompanhamentos.TabIndex = 6;
            // 
            // _txtNome
            // 
            this._txtNome.AutoSize = true;
            this.transition.SetDecoration(this._txtNome, BunifuAnimatorNS.DecorationType.None);
            this._txtNome.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtNome.ForeColor = System.Drawing.Color.Black;
            this._txtNome.Location = new System.Drawing.Point(4, 7);
            this._txtNome.Name = "_txtNome";
            this._txtNome.Size = new System.Drawing.Size(53, 16);
            this._txtNome.TabIndex = 8;
            this._txtNome.Text = "Nome:";
            this._txtNome.Visible = false;
            // 
            // _timerMsg
            // 
            this._timerMsg.Interval = 10000;
            this._timerMsg.Tick += new System.EventHandler(this._timerMsg_Tick);
            // 
            // _txtNomeAcompanhamento
            // 
            this._txtNomeAcompanhamento.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.transition.SetDecoration(this._txtNomeAcompanhamento, BunifuAnimatorNS.DecorationType.None);
            this._txtNomeAcompanhamento.Enabled = false;
            this._txtNomeAcompanhamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtNomeAcompanhamento.ForeColor = System.Drawing.Color.Black;
            this._txtNomeAcompanhamento.isPassword = false;
            this._txtNomeAcompanhamento.LineFocusedColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this._txtNomeAcompanhamento.LineIdleColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this._txtNomeAcompanhamento.LineMouseHoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this._txtNomeAcompanhamento.LineThickness = 2;
            this._txtNomeAcompanhamento.Location = new System.Drawing.Point(63, 2);
            this._txtNomeAcompanhamento.Name = "_txtNomeAcompanhamento";
            this._txtNomeAcompanhamento.Size = new System.Drawing.Size(200, 21);
            this._txtNomeAcompanhamento.TabIndex = 9;
            this._txtNomeAcompanhamento.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this._txtNomeAcompanhamento.Visible = false;
            // 
            // _txtAcompanhamento
            // 
            this._txtAcompanhamento.BorderColor = System.Drawing.Color.SeaGreen;
            this._txtAcompanhamento.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.transition.SetDecoration(this._txtAcompanhamento, BunifuAnimatorNS.DecorationType.None);
            this._txtAcompanhamento.Enabled = false;
            this._txtAcompanhamento.Location = new System.Drawing.Point(3, 26);
            this._txtAcompanhamento.Multiline = true;
            this._txtAcompanhamento.Name = "_txtAcompanhamento";
            this._txtAcompanhamento.Size = new System.Drawing.Size(609, 56);
            this._txtAcompanhamento.TabIndex = 10;
            this._txtAcompanhamento.Visible = false;
            // 
            // transition
            // 
            this.transition.AnimationType = BunifuAnimatorNS.AnimationType.HorizSlide;
            this.transition.Cursor = null;
            animation1.AnimateOnlyDifferences = true;
            animation1.BlindCoeff = ((System.Drawing.PointF)(resources.GetObject("animation1.BlindCoeff")));
            animation1.LeafCoeff = 0F;
            animation1.MaxTime = 1F;
            animation1.MinTime = 0F;
            animation1.MosaicCoeff = ((System.Drawing.PointF)(resources.GetObject("animation1.MosaicCoeff")));
            animation1.MosaicShift = ((System.Drawing.PointF)(resources.GetObject("animation1.MosaicShift")));
            animation1.MosaicSize = 0;
            animation1.Padding = new System.Windows.Forms.Padding(0);
            animation1.RotateCoeff = 0F;
            animation1.RotateLimit = 0F;
            animation1.ScaleCoeff = ((System.Drawing.PointF)(resources.GetObject("animation1.ScaleCoeff")));
            animation1.SlideCoeff = ((System.Drawing.PointF)(resources.GetObject("animation1.SlideCoeff")));
            animation1.TimeCoeff = 0F;
            animation1.TransparencyCoeff = 0F;
            this.transition.DefaultAnimation = animation1;
            this.transition.MaxAnimationTime = 3000;
            // 
            // _panAcompanhamento
            // 
            this._panAcompanhamento.Controls.Add(this.linkLabel1);
            this._panAcompanhamento.Controls.Add(this._btnReabrirChamado);
            this._panAcompanhamento.Controls.Add(this._txtAcompanhamento);
            this._panAcompanhamento.Controls.Add(this._txtNomeAcompanhamento);
            this._panAcompanhamento.Controls.Add(this._txtNome);
            this._panAcompanhamento.Controls.Add(this._btnSalvarAcompanhamento);
            this.transition.SetDecoration(this._panAcompanhamento, BunifuAnimatorNS.DecorationType.None);
            this._panAcompanhamento.Dock = System.Windows.Forms.DockStyle.Top;
            this._panAcompanhamento.Location = new System.Drawing.Point(0, 79);
            this._panAcompanhamento.Name = "_panAcompanhamento";
            this._panAcompanhamento.Size = new System.Drawing.Size(716, 90);
            this._panAcompanhamento.TabIndex = 11;
            this._panAcompanhamento.Visible = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.transition.SetDecoration(this.linkLabel1, BunifuAnimatorNS.DecorationType.None);
            this.linkLabel1.Location = new System.Drawing.Point(389, 9);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(40, 13);
            this.linkLabel1.TabIndex = 12;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Anexar";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // _btnReabrirChamado
            // 
            this._btnReabrirChamado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this._btnReabrirChamado.Cursor = System.Windows.Forms.Cursors.Hand;
            this.transition.SetDecoration(this._btnReabrirChamado, BunifuAnimatorNS.DecorationType.None);
            this._btnReabrirChamado.FlatAppearance.BorderSize = 0;
            this._btnReabrirChamado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnReabrirChamado.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnReabrirChamado.ForeColor = System.Drawing.Color.White;
            this._btnReabrirChamado.Location = new System.Drawing.Point(618, 7);
            this._btnReabrirChamado.Name = "_btnReabrirChamado";
            this._btnReabrirChamado.Size = new System.Drawing.Size(93, 41);
            this._btnReabrirChamado.TabIndex = 11;
            this._btnReabrirChamado.Text = "Reabir chamado";
            this._btnReabrirChamado.UseVisualStyleBackColor = false;
            this._btnReabrirChamado.Click += new System.EventHandler(this.btn_reabrir_Click);
            // 
            // _btnNovoAcompanhamento
            // 
            this._btnNovoAcompanhamento.Activecolor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(139)))), ((int)(((byte)(87)))));
            this._btnNovoAcompanhamento.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this._btnNovoAcompanhamento.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._btnNovoAcompanhamento.BorderRadius = 7;
            this._btnNovoAcompanhamento.ButtonText = "Novo Acompanhamento";
            this._btnNovoAcompanhamento.Cursor = System.Windows.Forms.Cursors.Hand;
            this.transition.SetDecoration(this._btnNovoAcompanhamento, BunifuAnimatorNS.DecorationType.None);
            this._btnNovoAcompanhamento.DisabledColor = System.Drawing.Color.Gray;
            this._btnNovoAcompanhamento.Enabled = false;
            this._btnNovoAcompanhamento.Iconcolor = System.Drawing.Color.Transparent;
            this._btnNovoAcompanhamento.Iconimage = null;
            this._btnNovoAcompanhamento.Iconimage_right = null;
            this._btnNovoAcompanhamento.Iconimage_right_Selected = null;
            this._btnNovoAcompanhamento.Iconimage_Selected = null;
            this._btnNovoAcompanhamento.IconRightVisible = true;
            this._btnNovoAcompanhamento.IconRightZoom = 0D;
            this._btnNovoAcompanhamento.IconVisible = true;
            this._btnNovoAcompanhamento.IconZoom = 90D;
            this._btnNovoAcompanhamento.IsTab = false;
            this._btnNovoAcompanhamento.Location = new System.Drawing.Point(17, 86);
            this._btnNovoAcompanhamento.Name = "_btnNovoAcompanhamento";
            this._btnNovoAcompanhamento.Normalcolor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(183)))), ((int)(((byte)(105)))));
            this._btnNovoAcompanhamento.OnHovercolor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(129)))), ((int)(((byte)(77)))));
            this._btnNovoAcompanhamento.OnHoverTextColor = System.Drawing.Color.White;
            this._btnNovoAcompanhamento.selected = false;
            this._btnNovoAcompanhamento.Size = new System.Drawing.Size(241, 48);
            this._btnNovoAcompanhamento.TabIndex = 12;
            this._btnNovoAcompanhamento.Text = "Novo Acompanhamento";
            this._btnNovoAcompanhamento.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._btnNovoAcompanhamento.Textcolor = System.Drawing.Color.White;
            this._btnNovoAcompanhamento.TextFont = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this._btnNovoAcompanhamento.Visible = false;
            this._btnNovoAcompanhamento.Click += new System.EventHandler(this.bunifuFlatButton1_Click);
            // 
            // bunifuElipse2
            // 
            this.bunifuElipse2.ElipseRadius = 15;
            this.bunifuElipse2.TargetControl = this._btnReabrirChamado;
            // 
            // _anexoAcompanhamento
            // 
            this._anexoAcompanhamento.FileName = "openFileDialog1";
            this._anexoAcompanhamento.Filter = "Documentos e Imagens | *.png;*.gif;*.jpeg;*.jpg;*.pdf;*.doc;*.docx;*.txt;*.xls;*.xl" +
    "sx;*.xml;*.json;*.msg;*.zip;*.rar;*.csv;*.ret;*.rem;*.otp;*.odf;*.odb;*.oxt;";
            // 
            // detalhesChamado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panAcompanhamento);
            this.Controls.Add(this._panelAcompanhamentos);
            this.Controls.Add(this._btnNovoAcompanhamento);
            this.Controls.Add(this._titutloDetalhes);
            this.transition.SetDecoration(this, BunifuAnimatorNS.DecorationType.None);
            this.Name = "detalhesChamado";
            this.Size = new System.Drawing.Size(716, 479);
            this.Load += new System.EventHandler(this.detalhesChamado_Load);
            this._titutloDetalhes.ResumeLayout(false);
            this._titutloDetalhes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnVoltar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._imgAlerta)).EndInit();
            this._panAcompanhamento.ResumeLayout(false);
            this._panAcompanhamento.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        private System.Windows.Forms.Panel _titutloDetalhes;
        private Bunifu.Framework.UI.BunifuCustomLabel _codChamado;
        private Bunifu.Framework.UI.BunifuCustomLabel txtContato;
        private Bunifu.Framework.UI.BunifuCustomLabel _lblNomeContato;
        private Bunifu.Framework.UI.BunifuCustomLabel txtCategoriaPrimaria;
        private Bunifu.Framework.UI.BunifuCustomLabel _lblCategoriaPrimaria;
        private Bunifu.Framework.UI.BunifuCustomLabel txtCategoriaSecundaria;
        private Bunifu.Framework.UI.BunifuCustomLabel _lblCategoriaSecundaria;
        private Bunifu.Framework.UI.BunifuCustomLabel txtStatus;
        private Bunifu.Framework.UI.BunifuCustomLabel _lblStatus;
        private Bunifu.Framework.UI.BunifuCustomLabel txtTecnico;
        private Bunifu.Framework.UI.BunifuCustomLabel _lblTecnico;
        private System.Windows.Forms.Button _btnSalvarAcompanhamento;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse1;
        private System.Windows.Forms.Panel _panelAcompanhamentos;
        private Bunifu.Framework.UI.BunifuCustomLabel _txtNome;
        private System.Windows.Forms.Timer _timerMsg;
        private Bunifu.Framework.UI.BunifuCustomLabel _lblAlerta;
        private System.Windows.Forms.PictureBox _imgAlerta;
        private Bunifu.Framework.UI.BunifuMaterialTextbox _txtNomeAcompanhamento;
        private WindowsFormsControlLibrary1.BunifuCustomTextbox _txtAcompanhamento;
        private Bunifu.Framework.UI.BunifuImageButton btnVoltar;
        private BunifuAnimatorNS.BunifuTransition transition;
        private System.Windows.Forms.Panel _panAcompanhamento;
        private Bunifu.Framework.UI.BunifuFlatButton _btnNovoAcompanhamento;
        private System.Windows.Forms.Button _btnReabrirChamado;
        private Bunifu.Framework.UI.BunifuElipse bunifuElipse2;
        private System.Windows.Forms.OpenFileDialog _anexoAcompanhamento;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
