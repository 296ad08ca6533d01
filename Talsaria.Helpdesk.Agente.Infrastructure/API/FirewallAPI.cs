/*
 * Probes whether the server behind the injected HttpClient can be reached. TestFirewall sends one
 * request and returns false if any exception is thrown, otherwise true.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;
using System;
using System.Net.Http;

namespace Talsaria.Helpdesk.Agente.Infrastructure.API;

[ExcludeFromCodeCoverage]
public class FirewallAPI : TalsariaHttpClient, IFirewallAPI
{
    public FirewallAPI(HttpClient httpClient) : base(httpClient)
    {
    }

    public async Task<bool> TestFirewall()
    {
        // Starts at true so that only a thrown exception flips the result. The response itself is
        // discarded.
        var isFirewall = true;
        try
        {
            await GetHttpResponseAsync(string.Empty);
        }
        catch (Exception)
        {
            isFirewall = false;
        }

        return isFirewall;
    }
}
