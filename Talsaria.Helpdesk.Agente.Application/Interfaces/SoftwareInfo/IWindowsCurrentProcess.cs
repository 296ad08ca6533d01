/*
 * Windows-only extension of ICurrentProcess that adds a ToolsDirectory path.
 */
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo
{
    [SupportedOSPlatform("Windows")]
    public interface IWindowsCurrentProcess : ICurrentProcess
    {
        string ToolsDirectory { get; }
    }
}
