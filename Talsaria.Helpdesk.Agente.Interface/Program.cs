using System;
using System.Windows.Forms;

using Talsaria.Helpdesk.Dominio;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Infraestrutura.Sistema;
using Talsaria.Helpdesk.Infraestrutura.Web;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Agente.Interface
{
    static class Program
    {
        /// <summary>
        /// Sets up the log, certificates, proxy and language as the other desktop programs do, then
        /// runs the window that holds the screens.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Logger.Inicializar("Talsaria.Helpdesk.Agente.Interface", "Application", Processo.DiretorioRaiz, "interface.log", 5120);

                Seguranca.HabilitarCertificado();

                if (!string.IsNullOrEmpty(Configuracao.Corrente.ProxyEndereco))
                {
                    Proxy.Configurar(new ConfiguracaoProxyModel()
                    {
                        ProxyEndereco = Configuracao.Corrente.ProxyEndereco, ProxyPorta = Configuracao.Corrente.ProxyPorta,
                        ProxySenha = Configuracao.Corrente.ProxySenha, ProxyUsuario = Configuracao.Corrente.ProxyUsuario
                    });
                }

                Infraestrutura.Cultura.Idioma.Configurar((Model.Idioma)Configuracao.Corrente.Idioma);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frPrincipal());
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }
        }
    }
}
