/*
 * Declares one async read of a firmware string for a device.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface ISmartctlParser
    {
        ValueTask<string> GetFirmwareAsync(string device);
    }
}
