/*
 * Calls the server's alert endpoints over the shared HTTP helper base class. Two GETs read alert
 * configuration (grouped, and per disk unit), a PUT marks a batch of alerts resolved, and POSTs
 * send either one alert or a batch. Each method just awaits one helper call with a fixed relative
 * path.
 */
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API
{
    [ExcludeFromCodeCoverage]
    public class AlertAPI : TalsariaHttpClient, IAlertAPI
    {
        public AlertAPI(HttpClient httpClient) : base(httpClient) { }

        public async Task<ConfiguracaoMultiplosAlertasDTO> GetConfigurationAsync()
        {
            return await GetJsonAsync<ConfiguracaoMultiplosAlertasDTO>("api/parametros-alerta/configuracao/agrupado");
        }
        public async Task<ConfiguracaoAlertaDiscoDTO> GetDiskConfigurationAsync()
        {
            return await GetJsonAsync<ConfiguracaoAlertaDiscoDTO>("api/parametros-alerta/configuracao/unidade-disco");
        }
        /// <summary>
        /// Sends the whole collection as the PUT body and returns whatever the helper deserializes
        /// from the response.
        /// </summary>
        public async Task<BaseResponseDTO> ResolveMultiple(System.Collections.Generic.IEnumerable<AlertaDTO> list)
        {
            return await PutJsonAsync<BaseResponseDTO>("api/alerta/resolver-multiplos/windows", list);
        }
        public async Task<BaseResponseDTO> SendAlertAsync(AlertaDTO alert)
        {
            return await PostJsonAsync<BaseResponseDTO>("api/alerta/windows", alert);
        }
        /// <summary>
        /// The list is wrapped in an object under "alertas", so the body is an object rather than a
        /// bare array, and no response is returned.
        /// </summary>
        public async Task SendListAsync(System.Collections.Generic.IEnumerable<AlertaDTO> list)
        {
            var alertaApi = new AlertaApiDTO
            {
                alertas = list
            };

            await PostJsonAsync("api/alerta/windows/multiplos", alertaApi);
        }

        /// <summary>
        /// This overload posts to the same endpoint, wrapping the list in an anonymous object with
        /// the same "alertas" property name.
        /// </summary>
        public async Task SendListAsync(System.Collections.Generic.IEnumerable<AlertaMultiploDTO> list)
        {
            var alertaApi = new
            {
                alertas = list
            };

            await PostJsonAsync("api/alerta/windows/multiplos", alertaApi);
        }
    }
}
