using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

[ExcludeFromCodeCoverage]
public class WindowsServiceAPI : TalsariaHttpClient, IWindowsServiceAPI
{
    public WindowsServiceAPI(HttpClient httpClient) : base(httpClient)
    {
    }

    /// <summary>
    /// The services are sent together, as a JSON array in the body.
    /// </summary>
    public async Task AddWindowsServicesAsync(IEnumerable<WindowsServiceDTO> services)
    {
        await PostJsonAsync("api/dispositivo-servicos", services);
    }

    public async Task RemoveAllWindowsServicesAsync()
    {
        // Clears every service recorded for this device at once.
        await DeleteAsync("api/dispositivo-servicos/exclui-todos");
    }

    /// <summary>
    /// Removal uses PUT to the "exclui" route with the services in the body, as the peripheral
    /// removal does, so the server can match them by their fields.
    /// </summary>
    public async Task RemoveWindowsServicesAsync(IEnumerable<WindowsServiceDTO> services)
    {
        await PutJsonAsync("api/dispositivo-servicos/exclui", services);
    }
}
