/*
 * Maps an OS description string to a manufacturer name string.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo
{
    public interface ILinuxOSManufacturerDiscoverer
    {
        string GetOSManufacturer(string osDescription);
    }
}
