/*
 * Declares one synchronous read of SmartAttributes for a device string.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware
{
    public interface IMACSmartctlDataCollector
    {
        SmartAttributes GetSmartData(string device);
    }
}
