/*
 * macOS variant that installs Getscreen as an app bundle in /Applications from a disk image
 * shipped beside the current process, using hdiutil to mount the image and ditto to copy the
 * bundle. The executable that DoActionOnFile checks lives inside that bundle, so whether Getscreen
 * is installed comes down to whether that file exists. Update checks mount the same image at a
 * temporary folder and compare the -version output of the installed and mounted executables. Shell
 * commands run through LaunchCommandAndLogOutput, which logs both output streams and returns the
 * exit code.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Infrastructure.Extensions;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.IO.Abstractions;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Getscreen;

public class MACGetscreenOperations : GetscreenOperations, IMACGetscreenOperations
{
    protected const String GETSCREEN_DMG_NAME = "Getscreen.me.dmg";
    protected const String GETSCREEN_APP_NAME = "Getscreen.me.app";
    protected const String GETSCREEN_APPLICATIONS_FOLDER = "/Applications";
    /// <summary>
    /// Mount point the image is expected to attach at; InstallAsync copies from it and then
    /// detaches it by this path.
    /// </summary>
    protected const String GETSCREEN_VOLUME_DIR = "/Volumes/Getscreen.me Installer";
    protected const String GETSCREEN_DMG_PATH = "Getscreen.me.app/Contents/MacOS";

    private readonly ICurrentProcess _currentProcess;
    private readonly IFileSystemHelper _fileSystemHelper;

    public MACGetscreenOperations(
        IFileSystem fileSystem,
        IFileSystemHelper fileSystemHelper,
        IProcessHelper processHelper,
        ICurrentProcess currentProcess,
        ILogger<MACGetscreenOperations> logger)
        : base(fileSystem, processHelper, logger)
    {
        ArgumentNullException.ThrowIfNull(fileSystemHelper);
        ArgumentNullException.ThrowIfNull(currentProcess);

        _fileSystemHelper = fileSystemHelper;
        _currentProcess = currentProcess;
    }

    public async override ValueTask<Boolean> IsInstalledAsync()
    {
        var returnValue = false;

        // The callback runs only when the executable exists, and absence is not logged, so that
        // file's existence is the whole answer.
        await DoActionOnFile(file =>
        {
            returnValue = true;
        }, false);

        return returnValue;
    }

    public override ValueTask<Boolean> InstallAsync()
    {
        var success = false;
        var getscreenDmgPath = GetGetscreenDmgPath();
        var volumePath = GetVolumePath();
        var applicationPath = GetApplicationPath();

        // Nothing further happens unless the attach succeeds. The image is then detached whatever
        // ditto returns, and only a successful copy reaches the base install, which runs -embedded
        // -install on the copied executable.
        if (LaunchCommandAndLogOutput("hdiutil", $"attach \"{getscreenDmgPath}\"") == 0)
        {
            // -rsrc keeps resource forks and metadata while copying the bundle from the mounted
            // volume into /Applications.
            var dittoExitCode = LaunchCommandAndLogOutput("ditto", $"-rsrc \"{volumePath}\" \"{applicationPath}\"");
            LaunchCommandAndLogOutput("hdiutil", $"detach \"{GETSCREEN_VOLUME_DIR}\"");
            success = dittoExitCode == 0;
        }

        return success ? base.InstallAsync() : ValueTask.FromResult(success);
    }

    public override async ValueTask UninstallAsync()
    {
        await DoActionOnFile(async file =>
        {
            // Processes are killed and the bundle is deleted only after -uninstall exits 0; any
            // exception is logged and saved rather than thrown.
            try
            {
                var exitCode = LaunchCommandAndLogOutput(file, $"-uninstall");
                if (exitCode == 0)
                {
                    ProcessHelper.KillAllProcess(GetGetscreenFileName());
                    FileSystem.DeleteDirectory(GetApplicationPath());
                }
            }
            catch (Exception ex)
            {
                await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_TO_UNINSTALL_GETSCREEN);
            }
        }, true);
    }

    private Int32 LaunchCommandAndLogOutput(String command, String parameter)
    {
        // Only the exit code is returned, and callers treat 0 as success for hdiutil, ditto and
        // the executable.
        ProcessHelper.LaunchProcess(command, parameter, -1, out var standardOutput, out var errorOutput,
            out var exitCode);

        Logger.LogInformation(Resources.MSG_GETSCREEN_EXECUTION_COMMAND_OUTPUT,
            command, parameter, standardOutput, errorOutput, exitCode);

        return exitCode;
    }

    protected override String GetGetscreenDirectory() => $"{GETSCREEN_APPLICATIONS_FOLDER}/{GETSCREEN_APP_NAME}/Contents/MacOS";

    protected override String GetGetscreenFileName() => "Getscreen.me";

    protected override String GetLogsLineSeparator() => "\r\n";

    protected virtual String GetGetscreenDmgPath() =>
        FileSystem.Path.Combine(_currentProcess.RootDirectory!,
                                GETSCREEN_DMG_NAME);

    protected virtual String GetVolumePath() =>
        FileSystem.Path.Combine(GETSCREEN_VOLUME_DIR, GETSCREEN_APP_NAME);

    protected virtual String GetApplicationPath() =>
        FileSystem.Path.Combine(GETSCREEN_APPLICATIONS_FOLDER, GETSCREEN_APP_NAME);

    /// <summary>
    /// For the temp folder /tmp/gs this gives /tmp/gs/Getscreen.me.app/Contents/MacOS/Getscreen.me,
    /// the executable inside the mounted image.
    /// </summary>
    protected virtual String GetTmpGetscreenExePath(String getscreenPath) =>
        FileSystem.Path.Combine(getscreenPath, GETSCREEN_DMG_PATH, GetGetscreenFileName());

    public async ValueTask ConfigureDaemonAsync(Boolean isDaemon)
    {
        Logger.LogInformation(Resources.MSG_CONFIGURE_GETSCREEN_AS_DAEMON, isDaemon);

        await DoActionOnFile(file =>
        {
            // isDaemon true sends -install and false sends -uninstall; the exit code is discarded.
            var operation = isDaemon ? "-install" : "-uninstall";

            ProcessHelper.LaunchProcess(file, operation, -1, out _, out _, out _);
        });
    }

    public async ValueTask StartAsync()
    {
        // Skips the launch when a process named Getscreen.me is already running, so repeated calls
        // do not start extra copies.
        if (!ProcessHelper.IsProcessRunning(GetGetscreenFileName()))
        {
            Logger.LogInformation(Resources.MSG_CONFIGURE_GETSCREEN_GUIHIDE);

            await DoActionOnFile(file =>
            {
                // Launches with -guihide and a timeout of 0, unlike the -1 used for the other
                // launches here.
                ProcessHelper.LaunchProcess(file, "-guihide", 0,
                    out _, out _, out _);
            });
        }
    }

    public async Task<Boolean> HasUpdateAsync()
    {
        var returnValue = false;

        await DoActionOnFile(file =>
        {
            var tempFolder = _fileSystemHelper.GetTempFolder();
            var getscreenDmgPath = GetGetscreenDmgPath();

            // Mounts the shipped image at the folder returned by GetTempFolder rather than at the
            // fixed volume path; the detach below runs only when this mount succeeds.
            if (LaunchCommandAndLogOutput("hdiutil", $"mount \"{getscreenDmgPath}\" -mountpoint \"{tempFolder}\"")
                == 0)
            {
                var tmpGetscreenExe = GetTmpGetscreenExePath(tempFolder);

                ProcessHelper.LaunchProcess(file, "-version", -1, out var standardOut, out _,
                    out _);

                ProcessHelper.LaunchProcess(tmpGetscreenExe, "-version", -1, out var filegetscreenVersion,
                    out _, out _);

                var installedVersion = new Version(standardOut);
                var updatedVersion = new Version(filegetscreenVersion);
                Logger.LogInformation(Resources.MSG_VERSIONS_GETSCREEN, installedVersion, updatedVersion);

                // A negative comparison, such as installed 3.0 against 3.1 in the image, means an
                // update is available.
                returnValue = installedVersion.CompareTo(updatedVersion) < 0;

                LaunchCommandAndLogOutput("hdiutil", $"detach \"{tempFolder}\"");
            }
        }, false);

        return returnValue;
    }
}
