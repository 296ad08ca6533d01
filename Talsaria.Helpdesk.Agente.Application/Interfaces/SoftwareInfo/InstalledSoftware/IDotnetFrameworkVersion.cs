/*
 * Windows-only view of the installed .NET Framework: install path, registry key, release as
 * DotNetRelease, and a full ProgramaModel description.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware
{
    [SupportedOSPlatform("Windows")]
    public interface IDotnetFrameworkVersion
    {
        string GetPath();
        string GetRegistryKey();
        DotNetRelease GetVersion();
        ProgramaModel GetFullInformation();
    }
}
