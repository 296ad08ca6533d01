/*
 * Message marking a finished command, carrying a current-directory path and tagged Finished by its
 * constructor.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellFinishedCommand : PowershellCommand
    {
        public string CurrentDirectory { get; set; }
        
        public PowershellFinishedCommand(Guid id) : base(id)
        {
            CommandType = PowershellCommandType.Finished;
        }
    }
}
