/*
 * Fetches the list of monitoring configurations from the server with one GET through the shared
 * HTTP helper base, using the HttpClient handed to the constructor.
 */
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API
{
    [ExcludeFromCodeCoverage]
    public class ConfigurationAPI : TalsariaHttpClient, IConfigurationAPI
    {
        public ConfigurationAPI(HttpClient httpClient) : base(httpClient) { }        
        /// <summary>
        /// The JSON array is deserialized directly into a List, with no filtering or defaults
        /// applied here.
        /// </summary>
        public async Task<List<ConfiguracaoMonitoramentoDTO>> GetMonitoringListAsync()
        {
            return await GetJsonAsync<List<ConfiguracaoMonitoramentoDTO>>("api/configuracao/monitoramento");
        }
    }
}
