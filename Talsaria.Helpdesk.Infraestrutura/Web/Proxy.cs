using System.Net;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Infraestrutura.Web
{
    public static class Proxy
    {
        /// <summary>
        /// Passa as requisições do processo pelo proxy configurado. Sem usuário, o proxy é usado
        /// sem credenciais.
        /// </summary>
        public static void Configurar(ConfiguracaoProxyModel configuracao)
        {
            string endereco = string.IsNullOrEmpty(configuracao.ProxyPorta)
                ? configuracao.ProxyEndereco
                : $"{configuracao.ProxyEndereco}:{configuracao.ProxyPorta}";

            var proxy = new WebProxy(endereco);
            if (!string.IsNullOrEmpty(configuracao.ProxyUsuario))
                proxy.Credentials = new NetworkCredential(configuracao.ProxyUsuario, configuracao.ProxySenha);

            WebRequest.DefaultWebProxy = proxy;
        }
    }
}
