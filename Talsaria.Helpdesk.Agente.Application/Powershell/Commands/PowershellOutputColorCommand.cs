/*
 * Output message that adds foreground and background console colors to the inherited Text and
 * Level. Its constructor runs after the base one, so WriteColor overwrites OutputCommand as the
 * type.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellOutputColorCommand : PowershellOutputCommand
    {
        public ConsoleColor ForegroundColor { get; set; }
        public ConsoleColor BackgroundColor { get; set; }
        
        public PowershellOutputColorCommand(Guid id) : base(id)
        {
            CommandType = PowershellCommandType.WriteColor;
        }
    }
}
