/*
 * Keeps a table from script type to the interpreter, argument prefix and file extension used to
 * run it on Windows. The constructor registers bat, vbs and PowerShell entries. Each getter reads
 * one field from an entry and throws ScriptInfoNotFoundException for a type that has no entry.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Scripts;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Exceptions;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Scripts;

public class WindowsScriptToolInfo : IWindowsScriptToolInfo
{
    private Dictionary<TipoExtensaoScript, ScriptToolInfo> _scriptsInfo;

    public WindowsScriptToolInfo()
    {
        _scriptsInfo = new Dictionary<TipoExtensaoScript, ScriptToolInfo>();

        // https://ss64.com/nt/cmd.html
        // https://learn.microsoft.com/en-us/windows/win32/fileio/naming-a-file
        AddOrUpdateTool(TipoExtensaoScript.bat, new ScriptToolInfo("cmd.exe", "/C", "bat"));
        AddOrUpdateTool(TipoExtensaoScript.vbs, new ScriptToolInfo("cmd.exe", "/C", "vbs"));
        AddOrUpdateTool(TipoExtensaoScript.powershell, new ScriptToolInfo("powershell.exe", "-ExecutionPolicy Unrestricted -File", "ps1"));
    }

    /// <summary>
    /// Replaces any existing entry for the same type, so callers can override the defaults. A null
    /// toolInfo throws.
    /// </summary>
    public void AddOrUpdateTool(TipoExtensaoScript extension, ScriptToolInfo toolInfo)
    {
        ArgumentNullException.ThrowIfNull(toolInfo, nameof(toolInfo));
        _scriptsInfo[extension] = toolInfo;
    }

    /// <summary>
    /// Appends a space and the quoted path to the stored prefix. For the powershell entry and
    /// C:\s.ps1 this gives -ExecutionPolicy Unrestricted -File "C:\s.ps1".
    /// </summary>
    public string GetArgs(TipoExtensaoScript extension, string path)
    {
        return TryGetInfo(extension, scriptToolInfo => scriptToolInfo.Args) + $" \"{path}\"";
    }

    public string GetFileExtension(TipoExtensaoScript extension)
    {
        return TryGetInfo(extension, scriptToolInfo => scriptToolInfo.Extension);
    }

    public string GetToolName(TipoExtensaoScript extension)
    {
        return TryGetInfo(extension, scriptToolInfo => scriptToolInfo.Tool);
    }

    private T TryGetInfo<T>(TipoExtensaoScript extension, Func<ScriptToolInfo, T> func)
    {
        // Checked first so that an unknown type raises the domain exception instead of
        // KeyNotFoundException.
        if (!_scriptsInfo.ContainsKey(extension))
        {
            throw new ScriptInfoNotFoundException(extension);
        }

        return func(_scriptsInfo[extension]);
    }
}
