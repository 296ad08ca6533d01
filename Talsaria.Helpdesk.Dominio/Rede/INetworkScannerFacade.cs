/*
 * Contract for starting a scan of an address with parameters, and for cancelling it.
 */
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Rede
{
    public interface INetworkScannerFacade
    {
        void ExecuteScan(string ip, NetworkScanParameters parametros);
        void Cancel();
    }
}
