/*
 * Holds proxy address, port, user and password as strings. The port is text, so any numeric check
 * falls to the caller.
 */
namespace Talsaria.Helpdesk.Model
{
    public class ConfiguracaoProxyModel 
    {
        public string ProxyPorta { get; set; }
        public string ProxyEndereco { get; set; }
        public string ProxyUsuario { get; set; }
        public string ProxySenha { get; set; }
    }
}
