/*
 * Sends alerts to the server's Windows alert endpoints and reads alert settings back. Single and
 * batch variants exist for both sending and resolving, and two getters load the grouped
 * multi-alert settings and the per-disk monitoring settings.
 */
using Talsaria.Helpdesk.Model;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Dominio.Servico.Alerta
{
    public class AlertaApi : BaseApi, IEnvioAlerta
    {
        public void Enviar(Talsaria.Helpdesk.Model.Alerta alerta)
        {
            // The returned BaseResponse is discarded, so callers learn of failure only through
            // whatever the base Post throws.
            Post<BaseResponse>($"api/alerta/windows", null, alerta);
        }

        public void Resolver(Talsaria.Helpdesk.Model.Alerta alerta)
        {
            Put<BaseResponse>($"api/alerta/resolver/windows", null, alerta);
        }

        /// <summary>
        /// Resolve múltilplos alertas de uma vez
        /// </summary>
        public void ResolverMultiplos(IEnumerable<Talsaria.Helpdesk.Model.Alerta> alertas)
        {
            // The collection itself is the request body, unlike EnviarLista, which wraps it.
            Put<BaseResponse>($"api/alerta/resolver-multiplos/windows", null, alertas);
        }

        /// <summary>
        /// Busca as configurações de multiplos alertas do servidor
        /// </summary>
        public ConfiguracaoMultiplosAlertas ObterConfiguracoes()
        {
            ConfiguracaoMultiplosAlertas config = Get< ConfiguracaoMultiplosAlertas>($"api/parametros-alerta/configuracao/agrupado");

            return config;
        }

        public void EnviarLista(IEnumerable<Talsaria.Helpdesk.Model.Alerta> alertas)
        {
            // Wraps the list in an object with an Alertas property, so the body is an object
            // holding an array rather than a bare array.
            var objeto = new { Alertas = alertas };
            Post<BaseResponse>($"api/alerta/windows/multiplos", null, objeto);
        }

        public ConfiguracaoAlertaDisco ObterConfiguracaoMonitoramentoPorDisco()
        {
            // The alert type filter is fixed in the query string rather than taken from a
            // parameter.
            ConfiguracaoAlertaDisco config = Get<ConfiguracaoAlertaDisco>("api/parametros-alerta/configuracao/unidade-disco", "tipo_alerta_id=4");

            return config;
        }
    }
}
