/*
 * Payload-free message identified only by its id and the Timeout type assigned in the constructor.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellReadTimeoutCommand : PowershellCommand
    {
        public PowershellReadTimeoutCommand(Guid id) : base(id)
        {
            CommandType = PowershellCommandType.Timeout;
        }
    }
}
