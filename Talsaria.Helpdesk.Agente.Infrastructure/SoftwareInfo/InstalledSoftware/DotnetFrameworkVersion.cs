using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Linq;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.InstalledSoftware;

/// <summary>
/// The .NET Framework 4.5 and later, whose setup writes Release, Version and InstallPath under
/// NDP\v4\Full; the Release number tells the version.
/// </summary>
[SupportedOSPlatform("Windows")]
public class DotnetFrameworkVersion : IDotnetFrameworkVersion
{
    private const string REGISTRY_KEY = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";
    private const string MANUFACTURER = "Microsoft Corporation";

    private readonly IWindowsRegistry _windowsRegistry;

    public DotnetFrameworkVersion(IWindowsRegistry windowsRegistry)
    {
        ArgumentNullException.ThrowIfNull(windowsRegistry, nameof(windowsRegistry));
        _windowsRegistry = windowsRegistry;
    }

    public string GetPath() => _windowsRegistry.GetValue<string>(REGISTRY_KEY, "InstallPath");

    public string GetRegistryKey() => REGISTRY_KEY;

    /// <summary>
    /// The highest release whose lowest Release value the registry reaches; 0 when the Framework 4.5
    /// or later is not installed.
    /// </summary>
    public DotNetRelease GetVersion()
    {
        var release = _windowsRegistry.GetValue<int>(REGISTRY_KEY, "Release");

        return Enum.GetValues<DotNetRelease>().Where(x => (int)x <= release).DefaultIfEmpty().Max();
    }

    /// <summary>
    /// Named by its release, e.g. ".NET Framework 4.8.1" for NET481, with the full version the
    /// registry holds; null when none is installed.
    /// </summary>
    public ProgramaModel GetFullInformation()
    {
        var version = GetVersion();
        if (version == default)
        {
            return null;
        }

        var name = ".NET Framework " + string.Join(".", version.ToString().Substring("NET".Length).ToCharArray());
        return new ProgramaModel(name, null, _windowsRegistry.GetValue<string>(REGISTRY_KEY, "Version"), GetPath(), MANUFACTURER,
                                 chaveRegistro: REGISTRY_KEY);
    }
}
