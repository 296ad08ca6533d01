using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Software
{
    /// <summary>
    /// Reads the software installed on the machine.
    /// </summary>
    public interface IInstalledSoftware
    {
        /// <summary>
        /// The operating system, as a program: name, version and licence key.
        /// </summary>
        Task<ProgramaModel> GetOperatingSystemAsync();

        /// <summary>
        /// The programs installed on the machine.
        /// </summary>
        Task<IEnumerable<ProgramaModel>> GetInstalledSoftwaresAsync();
    }
}
