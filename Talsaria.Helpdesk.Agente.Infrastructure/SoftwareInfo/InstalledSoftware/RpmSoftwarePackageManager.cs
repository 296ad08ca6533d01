using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.InstalledSoftware;

/// <summary>
/// Lists the packages of the rpm database, on Fedora, Red Hat, SUSE and their relatives.
/// </summary>
/// <example>
/// rpm -qa --queryformat '%{NAME}\t%{VERSION}-%{RELEASE}\t%{VENDOR}\t%{INSTALLTIME}\n'
/// bash\t5.2.15-3.fc38\tFedora Project\t1682467200
/// </example>
[SupportedOSPlatform("Linux")]
public class RpmSoftwarePackageManager : ISoftwarePackageManager
{
    private const string TOOL_NAME = "rpm";
    private const string ARGS = "-qa --queryformat \"%{NAME}\\t%{VERSION}-%{RELEASE}\\t%{VENDOR}\\t%{INSTALLTIME}\\n\"";
    // rpm prints this for a tag the package does not have.
    private const string NO_VALUE = "(none)";
    private const int TIMEOUT = 60000;

    private readonly IProcessHelper _processHelper;

    public RpmSoftwarePackageManager(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        _processHelper = processHelper;
    }

    public string GetToolName() => TOOL_NAME;

    /// <summary>
    /// The install time is in seconds since 1970 (UTC) and is given in local time; a vendor or time
    /// rpm does not have stays null.
    /// </summary>
    public IEnumerable<ProgramaModel> GetInstalledPackages()
    {
        var packages = new List<ProgramaModel>();

        _processHelper.LaunchProcess(TOOL_NAME, ARGS, TIMEOUT, out var output, out _, out _);

        foreach (var line in output.Split('\n', StringSplitOptions.RemoveEmptyEntries))
        {
            var fields = line.Split('\t');

            if (fields.Length < 4)
            {
                continue;
            }

            var name = fields[0].Trim();
            var vendor = fields[2].Trim();
            DateTime? installDate = long.TryParse(fields[3].Trim(), out var seconds)
                ? DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime
                : null;

            packages.Add(new ProgramaModel(name, installDate, fields[1].Trim(),
                                           empresa: vendor == NO_VALUE ? null : vendor,
                                           chaveRegistro: name));
        }

        return packages;
    }
}
