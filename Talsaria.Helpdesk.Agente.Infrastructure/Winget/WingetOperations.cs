using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Winget;
using Talsaria.Helpdesk.Agente.Domain.Model.Winget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Winget;

/// <summary>
/// Runs the winget command of the user it runs as and reads the tables it prints. The source
/// agreements are accepted on every call, so winget never stops to ask.
/// </summary>
public class WingetOperations : IWingetOperations
{
    private const string WINGET = "winget";
    private const string ACCEPT_SOURCE_AGREEMENTS = "--accept-source-agreements";
    private const string INSTALL_OPTIONS = "--exact --silent --accept-package-agreements " + ACCEPT_SOURCE_AGREEMENTS;
    /// <summary>
    /// Installs and upgrades may take as long as the package's installer does.
    /// </summary>
    private const int INFINITE_TIMEOUT = -1;
    private const int QUERY_TIMEOUT = 300000;

    private readonly IProcessHelper _processHelper;
    private readonly IFileSearcher _fileSearcher;

    public event EventHandler<string> ProcessOutput;

    public WingetOperations(IProcessHelper processHelper, IFileSearcher fileSearcher)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        ArgumentNullException.ThrowIfNull(fileSearcher, nameof(fileSearcher));

        _processHelper = processHelper;
        _fileSearcher = fileSearcher;
    }

    /// <summary>
    /// Installed when the winget command is found on the PATH.
    /// </summary>
    public bool IsInstalled()
    {
        return _fileSearcher.GetFullPath(System.OperatingSystem.IsWindows() ? WINGET + ".exe" : WINGET) is not null;
    }

    public Task<(int, string)> InstallSoftwareByIdAsync(string id)
    {
        return RunWithOutputAsync($"install --id \"{id}\" {INSTALL_OPTIONS}");
    }

    public Task<(int, string)> UpgradeSoftwareByIdAsync(string id)
    {
        return RunWithOutputAsync($"upgrade --id \"{id}\" {INSTALL_OPTIONS}");
    }

    /// <summary>
    /// The table has the columns Name, Id, Version, Source, with Match before Source when some
    /// package matched on a tag or command rather than its name.
    /// </summary>
    public Task<(int, IEnumerable<PackageDetails>)> PerformSearchAsync(string query)
    {
        // A quote would end the argument early, so it is left out of the query.
        return Task.Run(() => RunQuery($"search \"{query?.Replace("\"", string.Empty)}\" {ACCEPT_SOURCE_AGREEMENTS}",
                                       (package, value) => package.Correspondence = value));
    }

    /// <summary>
    /// The table has the columns Name, Id, Version, Available, Source.
    /// </summary>
    public Task<(int, IEnumerable<PackageDetails>)> ListUpgradesAsync()
    {
        return Task.Run(() => RunQuery($"upgrade {ACCEPT_SOURCE_AGREEMENTS}",
                                       (package, value) => package.Available = value));
    }

    /// <summary>
    /// Every line winget writes is raised on ProcessOutput while it runs. A run that times out
    /// gives -1.
    /// </summary>
    private Task<(int, string)> RunWithOutputAsync(string args)
    {
        return Task.Run(() =>
        {
            EventHandler<string> forward = (_, line) => ProcessOutput?.Invoke(this, line);
            _processHelper.OutputReceived += forward;
            try
            {
                _processHelper.LaunchProcess(WINGET, args, INFINITE_TIMEOUT, out var output, out _, out var exitCode);
                return (exitCode, output);
            }
            finally
            {
                _processHelper.OutputReceived -= forward;
            }
        });
    }

    /// <summary>
    /// Columns are read by position, so the table reads the same whatever language winget writes
    /// its headers in: name, id and version first, source last, and a fifth column between them
    /// goes to setMiddleColumn.
    /// </summary>
    private (int, IEnumerable<PackageDetails>) RunQuery(string args, Action<PackageDetails, string> setMiddleColumn)
    {
        _processHelper.LaunchProcess(WINGET, args, QUERY_TIMEOUT, out var output, out _, out var exitCode);

        var packages = new List<PackageDetails>();
        foreach (var row in ParseTable(output))
        {
            var package = new PackageDetails
            {
                Name = row[0],
                Id = row[1],
                Version = row.Length > 2 ? row[2] : null,
                Source = row.Length > 3 ? row[^1] : null
            };

            if (row.Length > 4)
            {
                setMiddleColumn(package, row[3]);
            }

            packages.Add(package);
        }

        return (exitCode, packages);
    }

    /// <summary>
    /// The header is the line above the first line of dashes; each of its words starts a
    /// fixed-width column. Rows follow the dashes until a line that does not fit the columns, such
    /// as "2 upgrades available.". winget redraws its progress with carriage returns, so only the
    /// text after a line's last one counts.
    /// </summary>
    private static IEnumerable<string[]> ParseTable(string output)
    {
        var lines = (output ?? string.Empty).Replace("\r\n", "\n")
                                            .Split('\n')
                                            .Select(x => x.Substring(x.LastIndexOf('\r') + 1))
                                            .ToList();

        var dashes = lines.FindIndex(x => x.Trim().Length > 0 && x.Trim().All(c => c == '-'));
        if (dashes < 1)
        {
            yield break;
        }

        var starts = Regex.Matches(lines[dashes - 1], @"\S+").Select(x => x.Index).ToArray();
        if (starts.Length < 2)
        {
            yield break;
        }

        foreach (var line in lines.Skip(dashes + 1))
        {
            // A row reaches the last column and has a space before every column's start.
            if (line.Length <= starts[^1] || starts.Skip(1).Any(x => line[x - 1] != ' '))
            {
                yield break;
            }

            yield return starts.Select((start, i) => (i + 1 < starts.Length ? line.Substring(start, starts[i + 1] - start) : line.Substring(start)).Trim())
                               .ToArray();
        }
    }
}
