/*
 * Loads company personalization for the agent. GetPersonalizationAsync reads the settings as JSON,
 * and the explicit interface method fetches raw bytes from a caller-supplied URL.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

[ExcludeFromCodeCoverage]
public class PersonalizationAPI : TalsariaHttpClient, IPersonalizationAPI
{
    public PersonalizationAPI(HttpClient httpClient) : base(httpClient)
    {
    }

    public async Task<PersonalizacaoResponseDTO> GetPersonalizationAsync()
    {
        return await GetJsonAsync<PersonalizacaoResponseDTO>("api/personalizacao/agente/empresa");
    }

    /// <summary>
    /// This is implemented explicitly, so the interface member forwards to the inherited
    /// GetBinaryAsync of the same name. A call through the class type reaches the base helper
    /// directly.
    /// </summary>
    async Task<byte[]> IPersonalizationAPI.GetBinaryAsync(string url)
    {
        return await GetBinaryAsync(url);
    }
}
