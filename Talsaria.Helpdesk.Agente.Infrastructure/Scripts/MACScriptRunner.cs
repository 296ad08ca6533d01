/*
 * Supplies the macOS specifics for BaseScriptRunner. Every script is saved with an sh extension
 * and run by bash, and process launching is handed to IProcessHelper.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;
using System.IO.Abstractions;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Scripts;

[SupportedOSPlatform("MacOS")]
public class MACScriptRunner : BaseScriptRunner
{
    private readonly IProcessHelper _processHelper;

    public MACScriptRunner(ICurrentProcess currentProcess, IProcessHelper processHelper,
        IFileSystem fileSystem, ILogger<MACScriptRunner> logger) : base(currentProcess, fileSystem, logger)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        _processHelper = processHelper;
    }

    /// <summary>
    /// The script path alone is bash's argument string, and the script type is not consulted.
    /// </summary>
    protected override string GetArgs(TipoExtensaoScript extension, string path)
    {
        return path;
    }

    protected override string GetScriptExtension(TipoExtensaoScript extension)
    {
        // Fixed .sh
        return "sh";
    }

    /// <summary>
    /// Bash is used for every script type, whatever extension is requested.
    /// </summary>
    protected override string GetToolName(TipoExtensaoScript extension)
    {
        return "bash";
    }

    /// <summary>
    /// Passes the call through unchanged and returns the helper's result and out values.
    /// </summary>
    protected override bool LaunchProcess(string toolName, string args, int timeout, out string output, out string error, out int exitCode)
    {
        return _processHelper.LaunchProcess(toolName, args, timeout, out output, out error, out exitCode);
    }
}
