/*
 * Windows-only asynchronous query that describes the Windows Defender installation as a single
 * ProgramaModel.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware
{
    [SupportedOSPlatform("Windows")]
    public interface IWindowsDefenderInformation
    {
        ValueTask<ProgramaModel> GetWindowsDefenderInformationAsync();
    }
}
