/*
 * Linux variant that keeps the Getscreen executable, named remote_connection, under
 * /usr/local/getscreen and checks installation through systemd. CopyGetscreenTalsariaToUsrFolder
 * places the copy shipped beside the current process into that directory. HasUpdateAsync compares
 * the -version output of the installed copy and the shipped copy to decide whether the installed
 * one is older.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.IO.Abstractions;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Getscreen;

[SupportedOSPlatform("Linux")]
public class LinuxGetscreenOperations : GetscreenOperations, ILinuxGetscreenOperations
{
    private const String GETSCREEN_USR_DIRECTORY = "/usr/local/getscreen";

    private readonly ICurrentProcess _currentProcess;

    public LinuxGetscreenOperations(
        ICurrentProcess currentProcess,
        IFileSystem fileSystem,
        IProcessHelper processHelper,
        ILogger<LinuxGetscreenOperations> logger)
        : base(fileSystem, processHelper, logger)
    {
        ArgumentNullException.ThrowIfNull(currentProcess);

        _currentProcess = currentProcess;
    }

    /// <summary>
    /// Creates the target directory first so that a fresh machine has a destination, then copies
    /// the shipped executable over any file already there.
    /// </summary>
    public void CopyGetscreenTalsariaToUsrFolder()
    {
        var talsariaFileName = FileSystem.Path.Combine(_currentProcess.RootDirectory!,
            GetGetscreenFileName()); ;
        var usrFileName = FileSystem.Path.Combine(GETSCREEN_USR_DIRECTORY, GetGetscreenFileName());

        FileSystem.Directory.CreateDirectory(GETSCREEN_USR_DIRECTORY);
        Logger.LogInformation(Resources.MSG_COPYING_FILE, talsariaFileName, usrFileName);
        FileSystem.File.Copy(talsariaFileName, usrFileName, true);
    }

    public async Task<Boolean> HasUpdateAsync()
    {
        var returnValue = false;

        // Passing false keeps a missing installed executable out of the error log; the result then
        // stays false, as it also does when the shipped copy is absent.
        await DoActionOnFile(file =>
        {
            var talsariaGetscreenPath = FileSystem.Path.Combine(_currentProcess.RootDirectory!,
                GetGetscreenFileName());

            if (FileSystem.File.Exists(talsariaGetscreenPath))
            {
                ProcessHelper.LaunchProcess(file, "-version", -1, out var standardOut, out _,
                    out _);

                ProcessHelper.LaunchProcess(talsariaGetscreenPath, "-version", -1, out var filegetscreenVersion,
                    out _, out _);

                // Each output must parse as a Version, otherwise the constructor throws. For an
                // installed 2.1.0 and a shipped 2.3.0, CompareTo is negative and an update is
                // reported.
                var installedVersion = new Version(standardOut);
                var updatedVersion = new Version(filegetscreenVersion);

                Logger.LogInformation(Resources.MSG_VERSIONS_GETSCREEN, installedVersion, updatedVersion);

                returnValue = installedVersion.CompareTo(updatedVersion) < 0;
            }
        }, false);

        return returnValue;
    }

    public override ValueTask<Boolean> IsInstalledAsync()
    {
        // systemctl status exits 0 only while the unit is active, so a stopped or unknown
        // getscreen.me service reads as not installed.
        ProcessHelper.LaunchProcess("systemctl", $"status {GetGetscreenServiceName()}", -1, out _, out _, out var exitCode);
        return ValueTask.FromResult(exitCode == 0);
    }

    protected override String GetGetscreenDirectory() => GETSCREEN_USR_DIRECTORY;

    protected override String GetGetscreenFileName() => "remote_connection";

    protected override String GetLogsLineSeparator() => "\r\n";

    protected virtual String GetGetscreenServiceName() =>
        "getscreen.me";
}
