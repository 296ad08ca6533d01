/*
 * Wraps the two device-trigger endpoints on the injected HttpClient. GetTriggersAsync reads the
 * trigger set as JSON, and ExecuteTriggerAsync posts one monitoring trigger back. Both hand
 * serialization and transport to the TalsariaHttpClient base helpers.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

[ExcludeFromCodeCoverage]
public class GatilhoDispositivoAPI : TalsariaHttpClient, IDeviceTriggerAPI
{
    public GatilhoDispositivoAPI(HttpClient httpClient) : base(httpClient)
    {
    }

    public async Task<GatilhoDispositivoDTO> GetTriggersAsync()
    {
        return await GetJsonAsync<GatilhoDispositivoDTO>("api/gatilho-dispositivo/buscar");
    }

    /// <summary>
    /// The GatilhoMonitoramento is posted as the body directly, with no wrapping envelope.
    /// </summary>
    public async Task ExecuteTriggerAsync(GatilhoMonitoramento gatilho)
    {
        await PostJsonAsync("api/gatilho-dispositivo/executar", gatilho);
    }
}
