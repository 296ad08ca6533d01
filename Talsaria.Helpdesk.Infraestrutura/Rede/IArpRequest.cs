/*
 * Contract that resolves an IP address string to a MAC address string.
 */
using Talsaria.Helpdesk.Infraestrutura.Powershell;

namespace Talsaria.Helpdesk.Infraestrutura.Rede
{
    public interface IArpRequest
    {
        string GetMacAddress(string ip);
    }
}
