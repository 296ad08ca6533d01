/*
 * Keeps the server's record of peripheral devices in step with the agent. One device is added by
 * POST, one is removed by PUT to an exclui endpoint, and all are cleared by a single DELETE that
 * carries no body.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;
using System.Net.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

[ExcludeFromCodeCoverage]
public class PeripheralDeviceAPI : TalsariaHttpClient, IPeripheralDeviceAPI
{
    public PeripheralDeviceAPI(HttpClient httpClient) : base(httpClient)
    {
    }

    public async Task AddPeripheralDevice(PerifericoDispositivoDTO dto)
    {
        await PostJsonAsync("api/dispositivo-perifericos", dto);
    }

    public async Task RemoveAllDevices()
    {
        await DeleteAsync($"api/dispositivo-perifericos/exclui-todos");
    }

    /// <summary>
    /// Removal uses PUT rather than DELETE, so the full DTO can travel in the request body.
    /// </summary>
    public async Task RemovePeripheralDevice(PerifericoDispositivoDTO dto)
    {
        await PutJsonAsync($"api/dispositivo-perifericos/exclui", dto);
    }
}
