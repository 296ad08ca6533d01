/*
 * Declares a MACDriverVersion lookup for one device name.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    public interface IMACExtensionsDataTypeParser
    {
        MACDriverVersion GetDriverVersion(string deviceName);
    }
}
