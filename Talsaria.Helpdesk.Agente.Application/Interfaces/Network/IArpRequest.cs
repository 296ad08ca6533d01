/*
 * Looks up a MAC address string for an IP address string.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Network
{
    public interface IArpRequest
    {
        string GetMacAddress(string ip);
    }
}
