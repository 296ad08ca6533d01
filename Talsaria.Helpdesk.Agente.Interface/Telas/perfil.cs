/*
 * A user control that shows the machine profile name in a header panel. Its Verificar button fills
 * a read-only grid with validation attributes fetched from PerfilMaquinaApi. On load it sets the
 * localized title, then asks the API for the profile name. When that name is empty, or the call
 * throws, the header turns into an alert and the grid is disabled.
 */
using Talsaria.Helpdesk.Agente.Interface.Properties;
using Talsaria.Helpdesk.Agente.Interface.ViewModel;
using Talsaria.Helpdesk.Dominio.Servico.PerfilMaquina;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talsaria.Helpdesk.Agente.Interface.Telas
{
    public partial class perfil : UserControl
    {
        public perfil()
        {
            InitializeComponent();
        }

        private void _btnVerificar_Click(object sender, EventArgs e)
        {
            // Each click creates a new API object and replaces the grid's data source as a whole,
            // so rows are rebuilt, not merged.
            List<PerfilMaquinaGrid> l = MontaLista(new PerfilMaquinaApi().BuscarValidacoes());
            BindingList<PerfilMaquinaGrid> list = new BindingList<PerfilMaquinaGrid>(l);
            // Wrapping the BindingList in a BindingSource lets the grid auto-generate columns from
            // PerfilMaquinaGrid's properties, taking headers from their display names.
            BindingSource source = new BindingSource(list, null);
            _gridPerfilMaquina.DataSource = source;
        }

        /// <summary>
        /// Copies the four fields of each attribute into a grid row, keeping their order; an empty
        /// input yields an empty list, and a null input throws in the foreach.
        /// </summary>
        List<PerfilMaquinaGrid> MontaLista(List<AtributoPerfilMaquina> lista)
        {
             List<PerfilMaquinaGrid> atributos = new List<PerfilMaquinaGrid>();
            foreach (AtributoPerfilMaquina atributo in lista)
            {
                atributos.Add(new PerfilMaquinaGrid { 
                    descricao = atributo.descricao,
                    expressao = atributo.expressao,
                    status = atributo.status,
                    valor = atributo.valor,
                });
            }

            return atributos;
        }

        private void perfil_Load(object sender, EventArgs e)
        {   
            // Must run before carregaPerfil, which appends ":" to the same label text that this
            // call would otherwise overwrite.
            alteraTextosTela();
            carregaPerfil();
            this.BringToFront();
        }

        /// <summary>
        /// Turns the header into an alert: hides the title label, recolors the panel and shows the
        /// message in white beside the alert icon.
        /// </summary>
        private void msgAlerta(string msg, Color cor)
        {            
         
            txtMeuPerfil.Visible = false;
            titlePerfil.BackColor = cor;
            _lblAlerta.Visible = true;
            _lblAlerta.Text = msg;
            _lblAlerta.ForeColor = Color.White;
            _imgAlerta.Visible = true;
            _imgAlerta.Image = Resources.icone_alerta;
        }
        private void alteraTextosTela()
        {
            txtMeuPerfil.Text = Linguagem.Resources.MEU_PERFIL;
        }
        private void carregaPerfil()
        {
            try
            {
                string nomePerfil = new PerfilMaquinaApi().ObterPerfil();
                // On a null or empty name, Verificar stays visible but disabled, unlike the error
                // path below, which hides it.
                if (string.IsNullOrEmpty(nomePerfil))
                {
                    _btnVerificar.Enabled = false;
                    _gridPerfilMaquina.Enabled = false;
                    msgAlerta(Linguagem.Resources.MSG_PERFIL_MAQUINA, Color.DarkOrange);
                    return;
                }

                txtMeuPerfil.Text += ":";
                _lblNomePerfil.Text = nomePerfil;
            }
            catch (Exception ex)
            {
                // Any exception from the API is logged and its message shown on a red header; the
                // button is hidden so no validation can be requested.
                Logger.Corrente.Erro(ex);
                msgAlerta(ex.Message, Color.Red);
                _btnVerificar.Visible = false;
                _gridPerfilMaquina.Enabled = false;
            }
        }

    }
}
