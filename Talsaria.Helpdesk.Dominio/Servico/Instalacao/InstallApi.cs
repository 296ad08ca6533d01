/*
 * Wraps the portal's installation endpoints under api/Install. Each method packs its arguments
 * into a request object, sends it through the inherited Post to a fixed relative path, and returns
 * the deserialized response unchanged. No state is kept here beyond the address and token handed
 * to the base class.
 */
using Microsoft.Win32;
using Talsaria.Helpdesk.Model;
using Newtonsoft.Json.Linq;
using System.Net.NetworkInformation;

namespace Talsaria.Helpdesk.Dominio.Servico.Instalacao
{
    public class InstallApi : BaseApi
    {
        /// <summary>
        /// Takes the portal address from the host_portal app setting and passes a null token.
        /// </summary>
        public InstallApi() : base(System.Configuration.ConfigurationManager.AppSettings["host_portal"], null)
        {

        }

        public InstallApi(string address, string token) : base(address, token)
        {

        }

        public InstalacaoResponse InstalarPorToken(string token, string macaddress, System.Collections.Generic.IEnumerable<string> lista_macaddress)
        {
            // Writes "***" for any non-empty token so its value never reaches the log, while the
            // MAC address is logged in full.
            BaseApi._log.Debug("Token = " + (string.IsNullOrEmpty(token) ? "" : "***") + ", MAC = " + macaddress);
            var body = new TokenRequest() { token = token, macaddress = macaddress, lista_macaddress = lista_macaddress };
            var instalacao = Post<InstalacaoResponse>("api/Install/token", null, body);
            return instalacao;
        }

        public ClienteResponse ListarClientes(string usuario, string senha)
        {
            var body = new UsuarioRequest() { usuario = usuario, senha = senha };
            var cliente = Post<ClienteResponse>("api/Install/usuario", null, body);
            return cliente;
        }

        public DispositivoResponse BuscarDispositivos(string clienteId, string macaddress)
        {
            var body = new DispositivoRequest() { cliente_id = clienteId, macaddress = macaddress };
            var dispositivo = Post<DispositivoResponse>("api/Install/usuario/dispositivos", null, body);
            return dispositivo;
        }

        /// <summary>
        /// Sends the user name and password in the body together with the device.
        /// </summary>
        public InstalacaoResponse AdicionarDispositivo(string usuario, string senha, Talsaria.Helpdesk.Model.DispositivoInstalacao dispositivo)
        {
            var body = new AdicionaDispositivoRequest() { usuario = usuario, senha = senha, dispositivo = dispositivo };
            var instalacao = Post<InstalacaoResponse>("api/Install/dispositivo", null, body);
            return instalacao;
        }

        /// <summary>
        /// Unlike the credential overload, the body carries only the device, and it is posted to
        /// the token path.
        /// </summary>
        public InstalacaoResponse AdicionarDispositivo(Talsaria.Helpdesk.Model.DispositivoInstalacao dispositivo)
        {
            var body = new AdicionaDispositivoTokenRequest() { dispositivo = dispositivo };
            var instalacao = Post<InstalacaoResponse>("api/Install/dispositivo/token", null, body);
            return instalacao;
        }

        /// <summary>
        /// Reuses the token-style body with only the device, but posts it to the msi path instead.
        /// </summary>
        public InstalacaoResponse InstalaMsi(Talsaria.Helpdesk.Model.DispositivoInstalacao dispositivo)
        {
            var body = new AdicionaDispositivoTokenRequest() { dispositivo = dispositivo };
            var instalacao = Post<InstalacaoResponse>("api/Install/msi", null, body);
            return instalacao;
        }

    }
}
