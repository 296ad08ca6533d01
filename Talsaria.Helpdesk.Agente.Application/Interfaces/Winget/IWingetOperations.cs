using Talsaria.Helpdesk.Agente.Domain.Model.Winget;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Winget
{
    /// <summary>
    /// Runs the winget command. Each operation returns winget's exit code first.
    /// </summary>
    public interface IWingetOperations
    {
        /// <summary>
        /// Raised for each line winget writes while installing or upgrading.
        /// </summary>
        event EventHandler<string> ProcessOutput;

        bool IsInstalled();
        Task<(int, string)> InstallSoftwareByIdAsync(string id);
        Task<(int, string)> UpgradeSoftwareByIdAsync(string id);
        Task<(int, IEnumerable<PackageDetails>)> PerformSearchAsync(string query);
        Task<(int, IEnumerable<PackageDetails>)> ListUpgradesAsync();
    }
}
