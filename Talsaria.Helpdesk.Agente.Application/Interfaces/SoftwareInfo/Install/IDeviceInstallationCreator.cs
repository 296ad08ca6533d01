/*
 * Asynchronously builds a DispositivoInstalacaoDTO from a client id and a company id.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Install
{
    public interface IDeviceInstallationCreator
    {
        Task<DispositivoInstalacaoDTO> CreateDeviceInstallation(int clientId, int companyId);
    }
}
