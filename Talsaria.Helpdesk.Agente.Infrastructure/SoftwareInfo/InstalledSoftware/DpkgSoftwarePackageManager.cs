using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.InstalledSoftware;

/// <summary>
/// Lists the packages dpkg holds as installed, on Debian and the distributions built on it.
/// </summary>
/// <example>
/// dpkg-query -W -f='${db:Status-Abbrev}\t${binary:Package}\t${Version}\t${Maintainer}\n'
/// ii \tadduser\t3.134\tDebian Adduser Developers &lt;adduser@packages.debian.org&gt;
/// </example>
[SupportedOSPlatform("Linux")]
public class DpkgSoftwarePackageManager : ISoftwarePackageManager
{
    private const string TOOL_NAME = "dpkg-query";
    // dpkg-query itself turns \t and \n into tab and line feed. binary:Package carries the
    // architecture only for packages of a foreign one, e.g. libc6:i386.
    private const string ARGS = "-W -f=\"${db:Status-Abbrev}\\t${binary:Package}\\t${Version}\\t${Maintainer}\\n\"";
    private const int TIMEOUT = 60000;

    private readonly IProcessHelper _processHelper;

    public DpkgSoftwarePackageManager(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        _processHelper = processHelper;
    }

    public string GetToolName() => TOOL_NAME;

    /// <summary>
    /// Only packages whose status (the second letter of the abbreviation) is installed are kept, so
    /// removed packages that left their configuration files ("rc") are not listed. The maintainer's
    /// e-mail address is dropped from the company.
    /// </summary>
    public IEnumerable<ProgramaModel> GetInstalledPackages()
    {
        var packages = new List<ProgramaModel>();

        _processHelper.LaunchProcess(TOOL_NAME, ARGS, TIMEOUT, out var output, out _, out _);

        foreach (var line in output.Split('\n', StringSplitOptions.RemoveEmptyEntries))
        {
            var fields = line.Split('\t');

            if (fields.Length < 4 || fields[0].Length < 2 || fields[0][1] != 'i')
            {
                continue;
            }

            var name = fields[1].Trim();
            packages.Add(new ProgramaModel(name, null, fields[2].Trim(),
                                           empresa: fields[3].Split('<')[0].Trim(),
                                           chaveRegistro: name));
        }

        return packages;
    }
}
