/*
 * Message carrying text and an IsSecure flag, tagged ReadLine. IsSecure defaults to false when the
 * sender does not set it.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellReadLineCommand : PowershellCommand
    {
        public bool IsSecure { get; set; }
        public string Text { get; set; }
        
        public PowershellReadLineCommand(Guid id) : base(id)
        {
            CommandType = PowershellCommandType.ReadLine;
        }
    }
}
