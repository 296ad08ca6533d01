/*
 * Payload-free message whose only content is its id and the InvalidChoice type set by the
 * constructor.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellInvalidChoiceCommand : PowershellCommand
    {
        public PowershellInvalidChoiceCommand(Guid id) : base(id)
        {
            CommandType = PowershellCommandType.InvalidChoice;
        }
    }
}
