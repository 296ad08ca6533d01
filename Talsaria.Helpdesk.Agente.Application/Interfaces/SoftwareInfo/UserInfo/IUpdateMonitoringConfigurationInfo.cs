/*
 * Refreshes monitoring configurations asynchronously, with no inputs and no result.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.UserInfo
{
    public interface IUpdateMonitoringConfigurationInfo
    {
        Task UpdateConfigurationsAsync();
    }
}
