/*
 * Prepares logging, certificate handling, an optional proxy and the UI language from the current
 * configuration, then runs the frSolicitacao form. Any exception raised during setup or while the
 * form runs is logged instead of being shown.
 */
using System;
using System.Windows.Forms;

using Talsaria.Helpdesk.Dominio;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Infraestrutura.Sistema;
using Talsaria.Helpdesk.Infraestrutura.Web;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Agente.SolicitacaoVNC
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Logging is set up first so the catch block can record failures from the later
                // steps.
                Logger.Inicializar("Talsaria.Helpdesk.Agente.SolicitacaoVNC", "Application", Processo.DiretorioRaiz, "solicitacao.log", 5120);

                Seguranca.HabilitarCertificado();

                // The proxy is configured only when an address is set.
                if (!string.IsNullOrEmpty(Configuracao.Corrente.ProxyEndereco))
                {
                    Proxy.Configurar(new ConfiguracaoProxyModel()
                    {
                        ProxyEndereco = Configuracao.Corrente.ProxyEndereco, ProxyPorta = Configuracao.Corrente.ProxyPorta,
                        ProxySenha = Configuracao.Corrente.ProxySenha, ProxyUsuario = Configuracao.Corrente.ProxyUsuario
                    });
                }

                Infraestrutura.Cultura.Idioma.Configurar((Model.Idioma)Configuracao.Corrente.Idioma);

                Bunifu.Framework.License.Authenticate("licensee@company.example",
                    "YOUR_BUNIFU_LICENSE_KEY");

                // These calls must come before any window is created.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Blocks until the form closes.
                Application.Run(new frSolicitacao());
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }
        }
    }
}
