/*
 * Request body that carries a token, one MAC address and a list of MAC addresses.
 */
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Dominio.Servico.Instalacao
{
    public class TokenRequest
    {
        public string token { get; set; }
        public string macaddress { get; set; }
        public IEnumerable<string> lista_macaddress { get; set; }
    }
}
