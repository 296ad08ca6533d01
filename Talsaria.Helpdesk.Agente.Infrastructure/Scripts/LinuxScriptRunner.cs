using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;
using System.IO.Abstractions;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Scripts;

[SupportedOSPlatform("Linux")]
public class LinuxScriptRunner : BaseScriptRunner
{
    private readonly IProcessHelper _processHelper;

    public LinuxScriptRunner(ICurrentProcess currentProcess, IProcessHelper processHelper,
        IFileSystem fileSystem, ILogger<LinuxScriptRunner> logger) : base(currentProcess, fileSystem, logger)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        _processHelper = processHelper;
    }

    /// <summary>
    /// The script path is bash's only argument, quoted so a folder with spaces stays one argument.
    /// </summary>
    protected override string GetArgs(TipoExtensaoScript extension, string path)
    {
        return $"\"{path}\"";
    }

    /// <summary>
    /// Every script type is run as a shell script on Linux.
    /// </summary>
    protected override string GetScriptExtension(TipoExtensaoScript extension)
    {
        return "sh";
    }

    protected override string GetToolName(TipoExtensaoScript extension)
    {
        return "bash";
    }

    /// <summary>
    /// Forwards unchanged: on a time-out the process helper returns false and the run has no exit
    /// code.
    /// </summary>
    protected override bool LaunchProcess(string toolName, string args, int timeout, out string output, out string error, out int exitCode)
    {
        return _processHelper.LaunchProcess(toolName, args, timeout, out output, out error, out exitCode);
    }
}
