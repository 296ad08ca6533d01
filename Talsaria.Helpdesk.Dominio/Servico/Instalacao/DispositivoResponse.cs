using System.Collections.Generic;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Servico.Instalacao
{
    /// <summary>
    /// Devices a client already has, so this machine can take the place of one of them.
    /// </summary>
    public class DispositivoResponse : BaseResponse
    {
        public List<DispositivoInstalacao> Dispositivos { get; set; }
    }
}
