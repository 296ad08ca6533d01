/*
 * Fetches the monitoring configuration list with one GET to the API and returns whatever the base
 * class deserializes, with no fallback for a null result.
 */
using System.Collections.Generic;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Servico.ConfiguracaoMonitoramento
{
    public class ConfiguracaoMonitoramentoClientApi : BaseApi
    {
        public List<Model.ConfiguracaoMonitoramento> BuscarConfiguracoes()
        {
            var configuracoes = Get<List<Model.ConfiguracaoMonitoramento>>("api/configuracao/monitoramento", null);
            return configuracoes;
        }
    }
}
