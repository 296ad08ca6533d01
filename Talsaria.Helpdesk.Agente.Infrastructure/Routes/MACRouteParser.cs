/*
 * Runs netstat -rn -f inet to list IPv4 routes and slices its fixed-width table into MACRoute
 * objects. The output is split into non-empty lines, and the third line is the header. The
 * positions of the column names in that header set the field boundaries for every following row.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Routes;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Routes;

[SupportedOSPlatform("MacOS")]
public class MACRouteParser : IMACRouteParser
{
    /// <summary>
    /// The header is at index 2 and route rows begin at index 3, so at least one route row is
    /// needed before parsing starts.
    /// </summary>
    private const int HEADER_LINES = 3;

    private readonly IProcessHelper _processHelper;

    public MACRouteParser(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        _processHelper = processHelper;
    }

    public IEnumerable<MACRoute> GetRoutes()
    {
        List<MACRoute> routes = new List<MACRoute>();
        string[] allEntriesSplit = GetRoutesOutput();

        if (allEntriesSplit.Length > HEADER_LINES)
        {
            string header = allEntriesSplit[2];

            int gatewayIndex = header.IndexOf("Gateway");
            int flagsIndex = header.IndexOf("Flags");
            int netifIndex = header.IndexOf("Netif");
            int expireIndex = header.IndexOf("Expire");

            string destination, gateway, flags, netif, expire;

            for (int i = HEADER_LINES; i < allEntriesSplit.Length; i++)
            {
                // Padding to the header's width keeps every Substring in range when a row ends
                // early, for example when the Expire column is blank. The padded slice then trims
                // to an empty string.
                string rowString = allEntriesSplit[i].PadRight(header.Length);
                destination = rowString.Substring(0, gatewayIndex).Trim();
                gateway = rowString.Substring(gatewayIndex, flagsIndex - gatewayIndex).Trim();
                flags = rowString.Substring(flagsIndex, netifIndex - flagsIndex).Trim();
                netif = rowString.Substring(netifIndex, expireIndex - netifIndex).Trim();
                // Expire is the last column, so it takes the rest of the padded row.
                expire = rowString.Substring(expireIndex).Trim();

                routes.Add(new MACRoute(destination, gateway,
                    flags, netif, expire));
            }
        }

        return routes;
    }

    private string[] GetRoutesOutput()
    {
        // Empty lines are dropped, so blank lines in the output do not shift the header away from
        // index 2.
        _processHelper.LaunchProcess("netstat", "-rn -f inet", -1, out string toolOutput, out string toolError, out int exitCode);
        return toolOutput.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }
}
