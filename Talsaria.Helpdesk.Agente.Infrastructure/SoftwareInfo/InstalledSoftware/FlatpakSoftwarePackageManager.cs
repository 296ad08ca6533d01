using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.InstalledSoftware;

/// <summary>
/// Lists the installed Flatpak applications; runtimes are left out.
/// </summary>
/// <example>
/// flatpak list --app --columns=name,application,version
/// GNU Image Manipulation Program\torg.gimp.GIMP\t2.10.34
/// </example>
[SupportedOSPlatform("Linux")]
public class FlatpakSoftwarePackageManager : ISoftwarePackageManager
{
    private const string TOOL_NAME = "flatpak";
    private const string ARGS = "list --app --columns=name,application,version";
    private const int TIMEOUT = 60000;

    private readonly IProcessHelper _processHelper;

    public FlatpakSoftwarePackageManager(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        _processHelper = processHelper;
    }

    public string GetToolName() => TOOL_NAME;

    /// <summary>
    /// Written to a pipe, flatpak separates the columns with tabs and prints no header. The
    /// application id, unique where names are not, is the key; an application without a version
    /// has an empty one.
    /// </summary>
    public IEnumerable<ProgramaModel> GetInstalledPackages()
    {
        var packages = new List<ProgramaModel>();

        _processHelper.LaunchProcess(TOOL_NAME, ARGS, TIMEOUT, out var output, out _, out _);

        foreach (var line in output.Split('\n', StringSplitOptions.RemoveEmptyEntries))
        {
            var fields = line.Split('\t');

            if (fields.Length < 3)
            {
                continue;
            }

            packages.Add(new ProgramaModel(fields[0].Trim(), null, fields[2].Trim(),
                                           chaveRegistro: fields[1].Trim()));
        }

        return packages;
    }
}
