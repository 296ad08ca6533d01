/*
 * Message carrying text and a PowershellOutputLevel, tagged OutputCommand. Subclasses reuse these
 * fields and overwrite the type in their own constructors.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellOutputCommand : PowershellCommand
    {
        public string Text { get; set; }
        public PowershellOutputLevel Level { get; set; }

        public PowershellOutputCommand(Guid id) : base(id)
        {
            CommandType = PowershellCommandType.OutputCommand;
        }
    }
}
