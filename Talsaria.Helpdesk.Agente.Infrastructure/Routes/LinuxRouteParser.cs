/*
 * Runs the route command under the C locale and turns its fixed-width table into LinuxRoute
 * objects. GetRoutesOutput yields the non-empty output lines, and GetRoutes treats the second line
 * as the column header. It finds where each column name starts and slices every later line at
 * those offsets. Output with no data rows gives an empty list.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Routes;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Routes;

[SupportedOSPlatform("Linux")]
public class LinuxRouteParser : ILinuxRouteParser
{
    /// <summary>
    /// Lines that come before the first route row: a title line and the column header.
    /// </summary>
    private const int HEADER_LINES = 2;

    private readonly IProcessHelper _processHelper;

    public LinuxRouteParser(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        _processHelper = processHelper;
    }

    public IEnumerable<LinuxRoute> GetRoutes()
    {
        List<LinuxRoute> routes = new List<LinuxRoute>();
        string[] allEntriesSplit = GetRoutesOutput();

        // If only the title and header are present, the loop is skipped and an empty list is
        // returned.
        if (allEntriesSplit.Length > HEADER_LINES)
        {
            string header = allEntriesSplit[1];

            // Each field runs from the start of its column name to the start of the next column's
            // name. For example, with Gateway at 16 and Genmask at 32, the gateway is row
            // characters 16 to 31, trimmed.
            int gatewayIndex = header.IndexOf("Gateway");
            int genmaskIndex = header.IndexOf("Genmask");
            int flagsIndex = header.IndexOf("Flags");
            int metricIndex = header.IndexOf("Metric");
            int refIndex = header.IndexOf("Ref");
            int useIndex = header.IndexOf("Use");
            int ifaceIndex = header.IndexOf("Iface");

            for (int i = HEADER_LINES; i < allEntriesSplit.Length; i++)
            {
                string rowString = allEntriesSplit[i];
                string destination = rowString.Substring(0, gatewayIndex).Trim();
                string gateway = rowString.Substring(gatewayIndex, genmaskIndex - gatewayIndex).Trim();
                string genmask = rowString.Substring(genmaskIndex, flagsIndex - genmaskIndex).Trim();
                string flags = rowString.Substring(flagsIndex, metricIndex - flagsIndex).Trim();
                // Metric, Ref and Use are parsed as integers, so a non-numeric value in those
                // slices throws FormatException.
                int metric = int.Parse(rowString.Substring(metricIndex, refIndex - metricIndex).Trim());
                int @ref = int.Parse(rowString.Substring(refIndex, useIndex - refIndex).Trim());
                int use = int.Parse(rowString.Substring(useIndex, ifaceIndex - useIndex).Trim());
                // Iface is the last column, so it takes the rest of the row.
                string iface = rowString.Substring(ifaceIndex).Trim();

                routes.Add(new LinuxRoute(destination, gateway, genmask,
                    flags, metric, @ref,
                    use, iface));
            }
        }

        return routes;
    }

    private string[] GetRoutesOutput()
    {
        // https://linux.die.net/man/8/route
        Dictionary<string, string> envVars = new Dictionary<string, string>() { { "LANG", "C" } };
        // LANG=C keeps the column names in English, so the IndexOf lookups in GetRoutes can find
        // them. Empty lines are removed so that the header stays at index 1.
        _processHelper.LaunchProcess("route", string.Empty, -1, out string toolOutput, out string toolError, out int exitCode, envVars);
        return toolOutput.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }
}
