using Microsoft.Win32;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Impersonation;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Registry;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Windows;

/// <summary>
/// Reads the hive of the user at the console through HKEY_USERS: the service's own CurrentUser is
/// SYSTEM's.
/// </summary>
[SupportedOSPlatform("Windows")]
public class CurrentUserRegistry : ICurrentUserRegistry
{
    private readonly IWindowsImpersonate _windowsImpersonate;

    public CurrentUserRegistry(IWindowsImpersonate windowsImpersonate)
    {
        ArgumentNullException.ThrowIfNull(windowsImpersonate, nameof(windowsImpersonate));
        _windowsImpersonate = windowsImpersonate;
    }

    /// <summary>
    /// default(T) when the key or value is missing; nobody logged on throws, since there is no
    /// user to map to a SID.
    /// </summary>
    public T GetValue<T>(string keyPath, string keyName)
    {
        var sid = _windowsImpersonate.GetSIDString(_windowsImpersonate.GetUserName());

        using var key = Registry.Users.OpenSubKey($@"{sid}\{keyPath}", false);
        var value = key?.GetValue(keyName);

        if (value is null)
        {
            return default;
        }

        return (T)Convert.ChangeType(value, typeof(T));
    }
}
