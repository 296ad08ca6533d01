using Talsaria.Helpdesk.Agente.Domain.Model.Winget;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware
{
    /// <summary>
    /// Reads the package listing that the agent's PackageManager program prints for Search and
    /// ListUpgrades.
    /// </summary>
    public interface IPackageManagerOutputParser
    {
        /// <summary>
        /// One package for each block closed by the dashed separator line.
        /// </summary>
        IEnumerable<PackageDetails> Parse(string output);
    }
}
