using Talsaria.Helpdesk.Agente.Application.SilentInstall.Winget;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Winget;

/// <summary>
/// For platforms without winget: it is never installed.
/// </summary>
public class NoWingetPackageManagerAdapter : IWingetPackageManagerAdapter
{
    public bool IsInstalled() => false;
}
