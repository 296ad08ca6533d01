using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using System;
using System.IO;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo;

[SupportedOSPlatform("Windows")]
public class WindowsCurrentProcess : BaseCurrentProcess, IWindowsCurrentProcess
{
    private const string TOOLS_FOLDER = "Tools";

    /// <summary>
    /// The desktop shared by all users: the service runs as SYSTEM, whose own desktop nobody sees.
    /// </summary>
    public override string DesktopDirectory => Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);

    public string ToolsDirectory => Path.Combine(RootDirectory, TOOLS_FOLDER);
}
