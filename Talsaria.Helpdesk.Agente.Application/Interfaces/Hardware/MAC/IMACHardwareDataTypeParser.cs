/*
 * Declares one parameterless parse that returns a single MACHardwareDataType.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    public interface IMACHardwareDataTypeParser
    {
        MACHardwareDataType ParseMacHardwareDataType();
    }
}
