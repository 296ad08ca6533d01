using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    /// <summary>
    /// Runs a network scan asked by the server and reports its progress and the devices found.
    /// </summary>
    public interface INetworkScannerFacade
    {
        Task ExecuteScanAsync(string ip, NetworkScanParameters parameters);
        void Cancel();
    }
}
