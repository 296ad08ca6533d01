using Talsaria.Helpdesk.Agente.Application.Interfaces.Winget;
using Talsaria.Helpdesk.Agente.Application.SilentInstall.Winget;
using System;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Winget;

/// <summary>
/// For an agent running in the user's own session, where winget can be called directly.
/// </summary>
[SupportedOSPlatform("Windows")]
public class WingetApplicationPackageManagerAdapter : IWingetPackageManagerAdapter
{
    private readonly IWingetOperations _wingetOperations;

    public WingetApplicationPackageManagerAdapter(IWingetOperations wingetOperations)
    {
        ArgumentNullException.ThrowIfNull(wingetOperations, nameof(wingetOperations));
        _wingetOperations = wingetOperations;
    }

    public bool IsInstalled() => _wingetOperations.IsInstalled();
}
