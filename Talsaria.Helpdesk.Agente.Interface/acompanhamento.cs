/*
 * Shows one Log entry as a compact card. The constructor only stores the entry, and the Load
 * handler copies its date, author, title, text and colour into the designer's controls. The
 * attachment link is shown only when the entry has a link. Clicking it opens the link only if it
 * is an absolute http or https address.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Linguagem;

namespace Talsaria.Helpdesk.Agente.Interface
{
    public partial class acompanhamento : UserControl
    {

        #region [ Propriedades ] 

        /// <summary>
        /// Kept from the constructor so that the Load handler and the link click handler both read
        /// the same entry after the controls exist.
        /// </summary>
        Log log;

        #endregion

        #region [ Construtor ]

        public acompanhamento(Log acompanhamento)
        {
            InitializeComponent();
            this.log = acompanhamento;
        }

        #endregion

        #region [ Metodos ]

        private void montaAcompanhamento(Log acompanhamento)
        {
            try
            {
                // Any exception here or below is logged, and the later assignments are skipped.
                // Examples are DateTime.Parse on a date it cannot read under the current culture,
                // or ColorTranslator.FromHtml on a bad colour. The text set before the failure
                // stays, and the designer defaults stay for the rest.
                _tempoLog.Text = acompanhamento.data_ate_momento + " - " + DateTime.Parse(acompanhamento.data).ToString("dd/MM/yyyy HH:mm");
                _nomeLog.Text = acompanhamento.nome;
                _tipoLog.Text = acompanhamento.titulo;
                _descricaoLog.Text = acompanhamento.texto;

                _tipoLog.ForeColor = ColorTranslator.FromHtml(acompanhamento.cor);

                // With a null or empty link, the label keeps the designer's Visible = false.
                if (!String.IsNullOrEmpty(acompanhamento.link))
                {
                    _linkAnexo.Text = Resources.LBL_VER_ANEXO;
                    _linkAnexo.Visible = true;
                }

            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }
        }
        #endregion

        #region [ Eventos ]
        private void acompanhamento_Load(object sender, EventArgs e)
        {
            montaAcompanhamento(log);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Uri uri;
            // Process.Start receives the link only when it parses as an absolute http or https
            // URI. Local paths, relative text and other schemes are ignored without any message.
            if (Uri.TryCreate(log.link, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(log.link);
            }
        }
        #endregion
    }
}
