/*
 * macOS-only lookup of an application's localized name from a process id.
 */
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Helpers
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACNsApplicationHelper
    {
        string GetLocalizedName(int pid);
    }
}
