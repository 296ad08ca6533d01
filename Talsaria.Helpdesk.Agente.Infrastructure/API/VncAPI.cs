/*
 * Checks whether a VNC client has an active session. A GET on client/{clientVnc} counts as active
 * when it returns a non-empty string.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using System.Net.Http;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

[ExcludeFromCodeCoverage]
public class VncAPI : TalsariaHttpClient, IVncAPI
{
    public VncAPI(HttpClient httpClient) : base(httpClient)
    {
    }

    public async Task<bool> IsSessionActiveAsync(string clientVnc)
    {
        var response = false;
        // Any exception is swallowed and reported as inactive, so callers cannot tell an
        // unreachable server from a closed session.
        try
        {
            var activeSession = await GetAsync($"client/{clientVnc}");
            response = !string.IsNullOrEmpty(activeSession);
        }
        catch
        {
        }

        return response;
    }
}
