using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Scripts;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;
using System.IO.Abstractions;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Scripts;

/// <summary>
/// The tool, its arguments and the file extension of each script type come from the Windows script
/// tool table: cmd.exe for bat and vbs, powershell.exe for PowerShell.
/// </summary>
[SupportedOSPlatform("Windows")]
public class WindowsScriptRunner : BaseScriptRunner
{
    private readonly IWindowsScriptToolInfo _windowsScriptToolInfo;
    private readonly IProcessHelper _processHelper;

    public WindowsScriptRunner(ICurrentProcess currentProcess, IWindowsScriptToolInfo windowsScriptToolInfo,
        IProcessHelper processHelper, IFileSystem fileSystem, ILogger<WindowsScriptRunner> logger) : base(currentProcess, fileSystem, logger)
    {
        ArgumentNullException.ThrowIfNull(windowsScriptToolInfo, nameof(windowsScriptToolInfo));
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        _windowsScriptToolInfo = windowsScriptToolInfo;
        _processHelper = processHelper;
    }

    protected override string GetArgs(TipoExtensaoScript extension, string path)
    {
        return _windowsScriptToolInfo.GetArgs(extension, path);
    }

    protected override string GetScriptExtension(TipoExtensaoScript extension)
    {
        return _windowsScriptToolInfo.GetFileExtension(extension);
    }

    protected override string GetToolName(TipoExtensaoScript extension)
    {
        return _windowsScriptToolInfo.GetToolName(extension);
    }

    protected override bool LaunchProcess(string toolName, string args, int timeout, out string output, out string error, out int exitCode)
    {
        return _processHelper.LaunchProcess(toolName, args, timeout, out output, out error, out exitCode);
    }
}
