/*
 * A single package source that lists installed packages as ProgramaModel records and names the
 * tool it uses.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware
{
    public interface ISoftwarePackageManager
    {
        IEnumerable<ProgramaModel> GetInstalledPackages();
        string GetToolName();
    }
}
