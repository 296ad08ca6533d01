using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware
{
    /// <summary>
    /// Lists the Store (Metro) applications installed for the logged-on user.
    /// </summary>
    [SupportedOSPlatform("Windows")]
    public interface IWindowsMetroApplicationListener
    {
        /// <summary>
        /// Empty when the listing could not be produced.
        /// </summary>
        ValueTask<IEnumerable<ProgramaModel>> GetApplicationsAsync();
    }
}
