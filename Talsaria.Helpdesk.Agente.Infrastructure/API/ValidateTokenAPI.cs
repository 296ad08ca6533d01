/*
 * Resolves an installation token to its client with a GET that carries the token in the path, and
 * returns the response as a string.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;
using System.Net.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

[ExcludeFromCodeCoverage]
public class ValidateTokenAPI : TalsariaHttpClient, IValidateTokenAPI
{
    public ValidateTokenAPI(HttpClient httpClient) : base(httpClient)
    {
    }

    public async Task<string> GetClientByTokenAsync(string token)
    {
        // The token is interpolated unescaped, so a character such as '/' would change the path.
        return await GetAsync($"api/install/obter-cliente/{token}");
    }
}
