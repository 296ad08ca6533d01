/*
 * Windows-only lookup keyed by TipoExtensaoScript: the tool name to run, its argument string for a
 * script path, and the file extension to use.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Scripts
{
    [SupportedOSPlatform("Windows")]
    public interface IWindowsScriptToolInfo
    {
        string GetToolName(TipoExtensaoScript extension);
        string GetArgs(TipoExtensaoScript extension, string path);
        string GetFileExtension(TipoExtensaoScript extension);
    }
}
