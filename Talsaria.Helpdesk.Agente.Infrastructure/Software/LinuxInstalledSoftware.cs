using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Application.Software;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Software;

/// <summary>
/// The distribution comes from os-release; the programs are the packages of every package manager
/// the orchestrator finds installed.
/// </summary>
[SupportedOSPlatform("Linux")]
public class LinuxInstalledSoftware : IInstalledSoftware
{
    private const string OS_RELEASE_PATH = "/etc/os-release";

    private readonly ISoftwarePackageManagerOrchestrator _softwarePackageManagerOrchestrator;
    private readonly ILinuxOSManufacturerDiscoverer _linuxOSManufacturerDiscoverer;
    private readonly IFileSystem _fileSystem;

    public LinuxInstalledSoftware(ISoftwarePackageManagerOrchestrator softwarePackageManagerOrchestrator,
                                  ILinuxOSManufacturerDiscoverer linuxOSManufacturerDiscoverer,
                                  IFileSystem fileSystem)
    {
        ArgumentNullException.ThrowIfNull(softwarePackageManagerOrchestrator, nameof(softwarePackageManagerOrchestrator));
        ArgumentNullException.ThrowIfNull(linuxOSManufacturerDiscoverer, nameof(linuxOSManufacturerDiscoverer));
        ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));

        _softwarePackageManagerOrchestrator = softwarePackageManagerOrchestrator;
        _linuxOSManufacturerDiscoverer = linuxOSManufacturerDiscoverer;
        _fileSystem = fileSystem;
    }

    /// <summary>
    /// NAME gives the name and VERSION_ID the version, e.g. "Debian GNU/Linux" and "12"; the
    /// manufacturer is worked out from PRETTY_NAME. Linux has no licence key, so it stays empty.
    /// </summary>
    public Task<ProgramaModel> GetOperatingSystemAsync()
    {
        // Lines are KEY=value, the value quoted or not.
        var osRelease = _fileSystem.File.ReadAllLines(OS_RELEASE_PATH)
                                        .Where(x => x.Contains('='))
                                        .Select(x => x.Split('=', 2))
                                        .GroupBy(x => x[0].Trim())
                                        .ToDictionary(x => x.Key, x => x.First()[1].Trim().Trim('"', '\''));

        osRelease.TryGetValue("NAME", out var name);
        osRelease.TryGetValue("VERSION_ID", out var version);
        osRelease.TryGetValue("PRETTY_NAME", out var prettyName);

        return Task.FromResult(new ProgramaModel(name, null, version,
                                                 empresa: _linuxOSManufacturerDiscoverer.GetOSManufacturer(prettyName ?? name)));
    }

    public Task<IEnumerable<ProgramaModel>> GetInstalledSoftwaresAsync()
    {
        return Task.FromResult(_softwarePackageManagerOrchestrator.GetPackages());
    }
}
