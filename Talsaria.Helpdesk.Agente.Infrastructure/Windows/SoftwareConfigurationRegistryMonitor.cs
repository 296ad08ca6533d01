using Microsoft.Win32;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Registry;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Windows;

/// <summary>
/// Watches the agent's key, where the installer and the token installer write the token and the
/// identifier, and raises TokenChanged or IdentifierChanged with the new value when either changes.
/// </summary>
[SupportedOSPlatform("Windows")]
public class SoftwareConfigurationRegistryMonitor : RegistryMonitor, ISoftwareConfigurationRegistryMonitor
{
    private const string REGISTRY_KEY = @"Software\Talsaria\Talsaria.Helpdesk.Agente.Service";
    private const string TOKEN = "token";
    private const string IDENTIFIER = "identifier";

    private readonly IWindowsRegistry _windowsRegistry;
    private string _token;
    private string _identifier;

    public event Action<string> TokenChanged;
    public event Action<string> IdentifierChanged;

    public SoftwareConfigurationRegistryMonitor(IWindowsRegistry windowsRegistry) : base(REGISTRY_KEY)
    {
        ArgumentNullException.ThrowIfNull(windowsRegistry, nameof(windowsRegistry));
        _windowsRegistry = windowsRegistry;
    }

    protected override void OnRegChanged()
    {
        base.OnRegChanged();
        TryReloadRegistry();
    }

    /// <summary>
    /// Reads both values in the monitor's view and raises an event for each one that differs from
    /// the last read, so the first read raises both when they are set. A failure is reported on
    /// Error.
    /// </summary>
    public void TryReloadRegistry()
    {
        try
        {
            var view = Is32BitRegistry ? RegistryView.Registry32 : RegistryView.Registry64;
            var token = _windowsRegistry.GetValue<string>(REGISTRY_KEY, TOKEN, view);
            var identifier = _windowsRegistry.GetValue<string>(REGISTRY_KEY, IDENTIFIER, view);

            if (token != _token)
            {
                _token = token;
                TokenChanged?.Invoke(token);
            }

            if (identifier != _identifier)
            {
                _identifier = identifier;
                IdentifierChanged?.Invoke(identifier);
            }
        }
        catch (Exception ex)
        {
            OnError(ex);
        }
    }
}
