using System.Collections.Generic;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Servico.Instalacao
{
    /// <summary>
    /// Result of an installation: the token that binds this device to its client and company, or
    /// the lists to choose from when the login covers more than one. Lowercase names are the
    /// serialized field names.
    /// </summary>
    public class InstalacaoResponse : BaseResponse
    {
        public List<DispositivoInstalacao> Dispositivos { get; set; }
        public List<Cliente> Clientes { get; set; }
        public string token { get; set; }
        public int cliente_id { get; set; }
        public int empresa_id { get; set; }
    }
}
