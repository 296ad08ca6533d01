/*
 * A device trigger pairs the monitored service parameters with a script holder of directives.
 * Neither list is initialized, so both may be null.
 */
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Model
{
    public class GatilhoDispositivo
    {
        public List<ParametroMonitoramento> servicos { get; set; }
        public GatilhoDispositivoScript scripts { get; set; }
    }

    public class GatilhoDispositivoScript
    {
        public List<Diretiva> Diretivas { get; set; }
    }
}
