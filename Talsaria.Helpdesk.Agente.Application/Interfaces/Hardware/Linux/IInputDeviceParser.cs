/*
 * Declares AddOrUpdateDeviceType, which pairs a LinuxInputDeviceType with a description, and a
 * listing of InputDeviceInformation for one given type.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface IInputDeviceParser
    {
        void AddOrUpdateDeviceType(LinuxInputDeviceType type, string description);
        IEnumerable<InputDeviceInformation> ListInputDevices(LinuxInputDeviceType deviceType);
    }
}
