/*
 * Sends a batch of log message strings and returns the server's BaseResponseDTO.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;
using System.Net.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

[ExcludeFromCodeCoverage]
public class SendLogAPI : TalsariaHttpClient, ISendLogAPI
{
    public SendLogAPI(HttpClient httpClient) : base(httpClient)
    {
    }

    public async Task<BaseResponseDTO> SendLog(IEnumerable<string> messages)
    {
        var url = "api/dispositivos/v2/logs";

        // Unlike the monitoring upload, the messages are posted as a bare JSON array, such as
        // ["a","b"], with no wrapping property.
        return await PostJsonAsync<BaseResponseDTO>(url, messages);
    }
}
