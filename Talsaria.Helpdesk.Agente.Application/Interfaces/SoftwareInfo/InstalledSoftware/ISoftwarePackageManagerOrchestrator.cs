/*
 * Holds a set of ISoftwarePackageManager sources that can be added or removed, with a bool
 * returned on removal, and returns a ProgramaModel sequence from GetPackages.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware
{
    public interface ISoftwarePackageManagerOrchestrator
    {
        void AddSoftwarePackageManager(ISoftwarePackageManager packageManager);

        bool RemoveSoftwarePackageManager(ISoftwarePackageManager packageManager);

        IEnumerable<ProgramaModel> GetPackages();
    }
}
