using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Software
{
    /// <summary>
    /// Finds installed Windows software and runs its uninstall command.
    /// </summary>
    [SupportedOSPlatform("Windows")]
    public interface IWindowsSoftwareUninstaller
    {
        /// <summary>
        /// Throws SoftwareNotFoundException when no installed software has this name and company.
        /// </summary>
        Task<ProgramaModel> GetSoftwareInformationAsync(string name, string company);

        /// <summary>
        /// Runs the uninstall command line with the extra arguments; returns its exit code.
        /// </summary>
        Task<int> UninstallSoftwareWithCommandAsync(string commandLine, string arguments);
    }
}
