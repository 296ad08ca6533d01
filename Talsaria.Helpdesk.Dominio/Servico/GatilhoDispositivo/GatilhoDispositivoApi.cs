/*
 * Wraps two device-trigger endpoints: one fetches the configured triggers and one asks the API to
 * execute a given monitoring trigger.
 */
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Servico.GatilhoDispositivo
{
    public class GatilhoDispositivoApi : BaseApi
    {
        public Talsaria.Helpdesk.Model.GatilhoDispositivo BuscarGatilhos()
        {
            var response = Get<Talsaria.Helpdesk.Model.GatilhoDispositivo>("api/gatilho-dispositivo/buscar", null);
            return response;
        }

        public bool ExecutarGatilho(GatilhoMonitoramento gatilho)
        {
            // The response is ignored, so the method returns true whenever Post does not throw,
            // and exceptions reach the caller.
            Post<BaseResponse>("api/gatilho-dispositivo/executar", null, gatilho);
            return true;
        }
    }
}
