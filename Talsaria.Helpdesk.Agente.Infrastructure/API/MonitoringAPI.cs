/*
 * Uploads a batch of device monitoring logs in one POST.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

[ExcludeFromCodeCoverage]
public class MonitoringAPI : TalsariaHttpClient, IMonitoringAPI
{
    public MonitoringAPI(HttpClient httpClient) : base(httpClient)
    {
    }

    public async Task SaveLogsAsync(IEnumerable<MonitoramentoLogDTO> logs)
    {
        // The anonymous object nests the sequence under a logs property, so the body is { "logs":
        // [...] } rather than a bare array. An empty sequence still sends a request.
        await PostJsonAsync("api/monitoramento-dispositivo", new { logs });
    }
}
