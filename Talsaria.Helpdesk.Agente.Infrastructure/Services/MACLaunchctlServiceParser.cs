/*
 * Runs `launchctl list` and turns each tab-separated row after the header into a service record of
 * PID, status and label. For every record it builds, it runs `launchctl list "<label>"` again to
 * read that service's session type and program path. GetAllServices does this for every row, so it
 * launches one extra process per service. GetServiceByName stops at the first row whose label
 * matches exactly.
 */
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Services;

/*
 * PID     Status  Label
    - 0       com.apple.installer.event-monitor
*/

[SupportedOSPlatform("MacOS")]
public class MACLaunchctlServiceParser : IMACLaunchctlServiceParser
{
    /// <summary>
    /// The column heading row is skipped, so data starts on the second non-empty line.
    /// </summary>
    private const int TOTAL_HEADER_LINES = 1;

    private readonly IProcessHelper _processHelper;

    public MACLaunchctlServiceParser(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));

        _processHelper = processHelper;
    }

    public IEnumerable<MACLaunchCtlService> GetAllServices()
    {
        var services = new List<MACLaunchCtlService>();

        _processHelper.LaunchProcess("launchctl", "list", -1, out var output, out _, out _);

        // Empty lines are dropped before the header skip, so a blank first line does not shift the
        // header.
        foreach (var line in output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Skip(TOTAL_HEADER_LINES))
        {
            // The fields are the PID ("-" when not running), the status and the label.
            var serviceElements = line.Split('\t', StringSplitOptions.RemoveEmptyEntries);
            int? pid = null;
            // "-" fails TryParse, so a service that is not running keeps a null PID.
            if (int.TryParse(serviceElements[0], out int servicePid))
            {
                pid = servicePid;
            }
            // A status that is not an integer throws FormatException and aborts the whole listing.
            var status = int.Parse(serviceElements[1]);
            // Any fields after the second are rejoined with single spaces, so a label split by
            // tabs becomes one string.
            var label = string.Join(' ', serviceElements.Skip(2));

            var (serviceType, program) = GetServiceDetails(label);

            var service = new MACLaunchCtlService(pid, status, label, serviceType, program);
            services.Add(service);
        }

        return services;
    }

    public MACLaunchCtlService? GetServiceByName(string name)
    {
        MACLaunchCtlService? service = null;
        
        _processHelper.LaunchProcess("launchctl", "list", -1, out var output, out _, out _);

        foreach (var line in output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Skip(TOTAL_HEADER_LINES))
        {
            var serviceElements = line.Split('\t', StringSplitOptions.RemoveEmptyEntries);
            int? pid = null;
            if (int.TryParse(serviceElements[0], out int servicePid))
            {
                pid = servicePid;
            }
            var status = int.Parse(serviceElements[1]);
            var serviceName = string.Join(' ', serviceElements.Skip(2));
            // The comparison is ordinal and case-sensitive.
            if (serviceName.Equals(name))
            {
                var (serviceType, program) = GetServiceDetails(serviceName);

                service = new MACLaunchCtlService(pid, status, serviceName, serviceType, program);
                break;
            }
        }
        // Null when no row matches the name.
        return service;
    }
    
    /// <summary>
    /// Each value stays an empty string when its key is absent from the detail output.
    /// </summary>
    private (string serviceType, string program) GetServiceDetails(string label)
    {
        string programType = "";
        string program = "";

        // The label is quoted so it is passed as a single argument.
        _processHelper.LaunchProcess("launchctl", $"list \"{label}\"", -1, out var output, out var _, out var _);

        foreach (var detail in output.Split("\n", StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()))
        {
            if (detail.StartsWith("\"LimitLoadToSessionType\""))
            {
                programType = ExtractDataFromSoftwareList(detail);
            }
            else if (detail.StartsWith("\"Program\""))
            {
                program = ExtractDataFromSoftwareList(detail);
            }
        }
        return (programType, program);
    }

    private string ExtractDataFromSoftwareList(string line)
    {
        string parsedData = string.Empty;
        // A value containing '=' splits into more than two parts and yields an empty string.
        var lineArr = line.Split('=', StringSplitOptions.RemoveEmptyEntries);
        // Trace: ` "Aqua";` (length 8) trims to `"Aqua";`, and Substring(1, 8 - 4) gives `Aqua`.
        // The length comes from the untrimmed part, which assumes exactly one space before the
        // opening quote.
        if (lineArr.Length == 2)
        {
            //"LimitLoadToSessionType" = "Aqua";
            parsedData = lineArr[1].Trim().Substring(1, lineArr[1].Length - 4);
        }
        return parsedData;
    }
}
