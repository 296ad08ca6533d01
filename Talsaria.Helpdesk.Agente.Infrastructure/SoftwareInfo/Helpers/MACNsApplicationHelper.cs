/*
 * Looks up a running application by process id through AppKit and returns its localized name. It
 * returns null when no running application has that id.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using MonoMac.AppKit;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Helpers;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.Helpers;

[SupportedOSPlatform("MacOS")]
[ExcludeFromCodeCoverage]
public class MACNsApplicationHelper : IMACNsApplicationHelper
{
    /// <summary>
    /// Runs once before the first use of the class. It turns off the cross-thread call check and
    /// initializes AppKit before any lookup is made.
    /// </summary>
    static MACNsApplicationHelper()
    {
        NSApplication.CheckForIllegalCrossThreadCalls = false;
        NSApplication.Init();
    }

    public string? GetLocalizedName(int pid)
    {
        return NSRunningApplication.GetRunningApplication(pid)?.LocalizedName;
    }
}
