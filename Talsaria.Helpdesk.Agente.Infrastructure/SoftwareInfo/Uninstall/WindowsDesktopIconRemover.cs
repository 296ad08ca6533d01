using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Uninstall;
using System;
using System.IO.Abstractions;
using System.Linq;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.Uninstall;

/// <summary>
/// Deletes a shortcut, such as "Client Helpdesk.lnk", from desktops.
/// </summary>
[SupportedOSPlatform("Windows")]
public class WindowsDesktopIconRemover : IDesktopIconRemover
{
    private const string DESKTOP_FOLDER = "Desktop";

    private readonly IFileSystem _fileSystem;

    public WindowsDesktopIconRemover(IFileSystem fileSystem)
    {
        ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));
        _fileSystem = fileSystem;
    }

    /// <summary>
    /// True when the icon was there and was deleted.
    /// </summary>
    public bool RemoveIcon(string iconName)
    {
        return RemoveIcon(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), iconName);
    }

    /// <summary>
    /// Every profile folder beside the shared one (C:\Users\Public) is visited, the shared desktop
    /// included; true when the icon was deleted from at least one.
    /// </summary>
    public bool RemoveIconForAllUsers(string iconName)
    {
        var commonDesktop = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
        var profilesFolder = _fileSystem.Directory.GetParent(commonDesktop)?.Parent?.FullName;

        if (profilesFolder is null)
        {
            return RemoveIcon(commonDesktop, iconName);
        }

        // Evaluated for every profile; a short-circuit would stop at the first removal.
        return _fileSystem.Directory.GetDirectories(profilesFolder)
                                    .Select(x => RemoveIcon(_fileSystem.Path.Combine(x, DESKTOP_FOLDER), iconName))
                                    .ToList()
                                    .Any(x => x);
    }

    private bool RemoveIcon(string desktop, string iconName)
    {
        var path = _fileSystem.Path.Combine(desktop, iconName);

        if (!_fileSystem.File.Exists(path))
        {
            return false;
        }

        _fileSystem.File.Delete(path);
        return true;
    }
}
