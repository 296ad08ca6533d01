using System.Collections.Generic;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Servico.Instalacao
{
    /// <summary>
    /// Clients the user may install a device for.
    /// </summary>
    public class ClienteResponse : BaseResponse
    {
        public List<Cliente> Clientes { get; set; }
    }
}
