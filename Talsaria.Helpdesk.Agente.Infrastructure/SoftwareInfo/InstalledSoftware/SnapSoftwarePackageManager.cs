using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.InstalledSoftware;

/// <summary>
/// Lists the installed snaps.
/// </summary>
/// <example>
/// snap list
/// Name    Version   Rev    Tracking       Publisher   Notes
/// core20  20230126  1822   latest/stable  canonical✓  base
/// </example>
[SupportedOSPlatform("Linux")]
public class SnapSoftwarePackageManager : ISoftwarePackageManager
{
    private const string TOOL_NAME = "snap";
    private const string ARGS = "list";
    private const int TIMEOUT = 60000;
    private const int NAME_COLUMN = 0;
    private const int VERSION_COLUMN = 1;
    private const int PUBLISHER_COLUMN = 4;

    private readonly IProcessHelper _processHelper;

    public SnapSoftwarePackageManager(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        _processHelper = processHelper;
    }

    public string GetToolName() => TOOL_NAME;

    /// <summary>
    /// The first line is the header. Columns are split on spaces, which no name, version or
    /// publisher holds; the mark snap adds after a verified ("✓") or starred ("*") publisher is
    /// dropped.
    /// </summary>
    public IEnumerable<ProgramaModel> GetInstalledPackages()
    {
        var packages = new List<ProgramaModel>();

        _processHelper.LaunchProcess(TOOL_NAME, ARGS, TIMEOUT, out var output, out _, out _);

        foreach (var line in output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Skip(1))
        {
            var fields = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);

            if (fields.Length <= PUBLISHER_COLUMN)
            {
                continue;
            }

            var name = fields[NAME_COLUMN];
            packages.Add(new ProgramaModel(name, null, fields[VERSION_COLUMN],
                                           empresa: fields[PUBLISHER_COLUMN].TrimEnd('✓', '*'),
                                           chaveRegistro: name));
        }

        return packages;
    }
}
