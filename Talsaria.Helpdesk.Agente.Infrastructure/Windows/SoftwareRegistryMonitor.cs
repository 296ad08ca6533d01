using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Windows;

/// <summary>
/// Signals when a program is installed, changed or removed, through the uninstall key Windows keeps
/// for every program.
/// </summary>
[SupportedOSPlatform("Windows")]
public class SoftwareRegistryMonitor : RegistryMonitor
{
    private const string UNINSTALL_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

    public SoftwareRegistryMonitor() : base(UNINSTALL_KEY)
    {
    }
}
