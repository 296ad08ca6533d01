/*
 * Reports whether the process runs on Windows, and whether that Windows version is 6.2 or later.
 */
using Talsaria.Helpdesk.Agente.Application.OperatingSystem;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Talsaria.Helpdesk.Agente.Infrastructure.OperatingSystem
{
    [ExcludeFromCodeCoverage]
    public class OperatingSystemInfo : IOperatingSystemInfo
    {
        public bool IsWindows()
        {
            return RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
        }

        public bool IsWindows8OrHigher()
        {
            // Windows 8 reports version 6.2, so major 6 with minor 2 or more, or any major above
            // 6, counts as Windows 8 or higher.
            return IsWindows() && ((System.Environment.OSVersion.Version.Major == 6 && System.Environment.OSVersion.Version.Minor >= 2) ||
                                    System.Environment.OSVersion.Version.Major > 6);
        }
    }
}
