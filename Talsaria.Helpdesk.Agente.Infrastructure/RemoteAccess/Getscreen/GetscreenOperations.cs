/*
 * Drives the Getscreen command-line executable to install, uninstall, register a user and
 * configure the machine, while platform subclasses supply the executable's directory, its file
 * name and the log line separator. Each file-based action goes through DoActionOnFile. That method
 * builds the path from two of those overrides and runs a synchronous callback only if the file
 * exists, and callers read their results from locals the callback sets. Register and configure
 * commands go through ExecuteCommandAndRetryOnTimeout, which judges success from the exit code or
 * from ERROR lines in the output. Any such lines are passed to subscribers of
 * ConfigurationFailure.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Getscreen;

public abstract class GetscreenOperations : IGetscreenOperations
{
    protected const string ENABLE_FASTACCESS = "fast_access=false";
    protected const string DISABLE_CONFIRMATION = "disable_confirmation=true";
    /// <summary>
    /// Limit passed to each register and configure launch; the other launches in these classes pass
    /// -1 or 0 instead.
    /// </summary>
    protected const int COMMAND_TIMEOUT = 20000;

    protected readonly IFileSystem FileSystem;
    protected readonly ILogger<GetscreenOperations> Logger;
    protected readonly IProcessHelper ProcessHelper;


    public GetscreenOperations(
        IFileSystem fileSystem,
        IProcessHelper processHelper,
        ILogger<GetscreenOperations> logger)
    {
        ArgumentNullException.ThrowIfNull(fileSystem);
        ArgumentNullException.ThrowIfNull(processHelper);
        ArgumentNullException.ThrowIfNull(logger);

        ProcessHelper = processHelper;
        FileSystem = fileSystem;
        Logger = logger;
    }

    public abstract ValueTask<Boolean> IsInstalledAsync();

    protected abstract string GetGetscreenDirectory();

    protected abstract string GetGetscreenFileName();

    protected abstract string GetLogsLineSeparator();

    public event EventHandler<IEnumerable<string>>? ConfigurationFailure;

    /// <summary>
    /// Registers the user and, only on success, runs Configure, which sets the machine name and
    /// then registers the same user a second time. If the executable is missing, returnValue stays
    /// false and an error is logged.
    /// </summary>
    public async ValueTask<Boolean> RegisterAndConfigureAsync(String user, String computerName)
    {
        var returnValue = false;

        Logger.LogInformation(Resources.MSG_REGISTERING_CONFIGURING_USER);

        await DoActionOnFile(file =>
        {
            returnValue = RegisterUser(user, file);
        }, true);

        if (returnValue)
            returnValue = await Configure(user, computerName);

        return returnValue;
    }

    /// <summary>
    /// The callback runs synchronously inside the existence check, so any local it assigns is set
    /// before this await completes. With logOnErrors false, a missing file produces no log entry,
    /// which the install and update checks rely on.
    /// </summary>
    protected async ValueTask DoActionOnFile(Action<String> action, Boolean logOnErrors = true)
    {
        var path = FileSystem.Path.Combine(GetGetscreenDirectory(), GetGetscreenFileName());

        if (FileSystem.File.Exists(path))
        {
            action?.Invoke(path);
        }
        else if (logOnErrors)
            await Logger.LogErrorAndSaveToDB(Resources.MSG_FILE_NOT_FOUND, path);
    }

    protected async ValueTask<Boolean> Configure(String user, String computerName)
    {
        var returnValue = false;

        Logger.LogInformation(Resources.MSG_CONFIGURING_GETSCREEN);

        await DoActionOnFile(file =>
        {
            returnValue = ConfigureUser(computerName, file);

            // A null user skips the second registration, so the result then rests on the name
            // change alone.
            if (returnValue && user != null)
                returnValue = RegisterUser(user, file);
        });

        return returnValue;
    }

    protected Boolean ConfigureUser(String nomeComputador, String arquivo)
    {
        // For computer name PC01 this yields -config "name='PC01' fast_access=false
        // disable_confirmation=true".
        var parameters = $"-config \"name='{nomeComputador}' {ENABLE_FASTACCESS} {DISABLE_CONFIRMATION}\"";

        Logger.LogInformation(Resources.MSG_CONFIGURING_GETSCREEN_PARAMETERS, arquivo, parameters);
        return ExecuteCommandAndRetryOnTimeout(arquivo, parameters, Resources.MSG_CONFIGURING_USER);
    }

    protected Boolean RegisterUser(String user, String file)
    {
        var registerCommand = $"-register {user}";

        Logger.LogInformation(Resources.MSG_REGISTERING_GETSCREEN, file, registerCommand);
        return ExecuteCommandAndRetryOnTimeout(file, registerCommand, Resources.MSG_REGISTERING_USER);
    }

    protected Boolean ExecuteCommandAndRetryOnTimeout(String file, String parameter, String action)
    {
        Logger.LogInformation(Resources.MSG_RUNNING_GETSCREEN_COMMAND, file, parameter);
        // LaunchProcess returning false is read as a timeout; the command is then retried once.
        var timedOut = !ProcessHelper.LaunchProcess(file, parameter, COMMAND_TIMEOUT, out var standardMsg, out var errorMsg, out var exitCode);

        if (timedOut)
        {
            Logger.LogInformation(Resources.MSG_GETSCREEN_COMMAND_TIMEOUT, action);
            timedOut = !ProcessHelper.LaunchProcess(file, parameter, COMMAND_TIMEOUT, out standardMsg, out errorMsg, out _);
        }

        Logger.LogInformation(Resources.MSG_GETSCREEN_ACTION_RESULT, timedOut, standardMsg.TrimEnd(), errorMsg);
        // Success needs no timeout, plus either exit code 0 or no ERROR lines in standard output.
        // Because of short-circuiting, CheckErrors runs, and may raise ConfigurationFailure, only
        // when the exit code is nonzero.
        return !timedOut && (exitCode == 0 || !CheckErrors(standardMsg, GetLogsLineSeparator()));
    }

    protected virtual void RaiseConfigurationFailure(IEnumerable<String> errors) =>
        ConfigurationFailure?.Invoke(this, errors);

    private Boolean CheckErrors(String? commandResponse, String lineSeparator)
    {
        // A line counts as an error when it has at least three tabs and contains ERROR. The
        // transform drops the first three tab-separated fields, so a line with fields t, id,
        // ERROR, disk full becomes "disk full".
        Func<String, Boolean> filter = x => x.Count(c => c == '\t') > 2 && x.Contains("ERROR");
        Func<String, String> transform = x => string.Join(' ', x.Split('\t')
            .Skip(3));

        // The query is lazy: Count() enumerates it once, and each event handler that reads the
        // errors enumerates it again, re-splitting the response each time.
        var erros = commandResponse?.Split(new[] { lineSeparator }, StringSplitOptions.RemoveEmptyEntries)
            .Where(filter).Select(transform);
        var hasErrors = erros.Count() > 0;

        if (hasErrors)
            RaiseConfigurationFailure(erros);

        return hasErrors;
    }

    public virtual async ValueTask<Boolean> InstallAsync()
    {
        // Starts at -1, so a missing executable, for which the callback never runs, makes the
        // method return false.
        var exitCode = -1;
        Logger.LogInformation(Resources.MSG_INSTALLING_GETSCREEN);

        await DoActionOnFile(file =>
        {
            ProcessHelper.LaunchProcess(file, "-embedded -install", -1, out _, out _, out exitCode);

            Logger.LogInformation(Resources.MSG_INSTALLATION_RESULT, exitCode);
        });

        return exitCode == 0;
    }

    public virtual async ValueTask UninstallAsync()
    {
        // Runs the executable with -uninstall and ignores its outcome; completion shows only in
        // the log.
        await DoActionOnFile(file =>
        {
            Logger.LogInformation(Resources.MSG_UNINSTALLING_GETSCREEN, file);
            ProcessHelper.LaunchProcess(file, "-uninstall", -1, out _, out _, out _);

            Logger.LogInformation(Resources.MSG_REMOVING_FILE, file);
        });
    }
}
