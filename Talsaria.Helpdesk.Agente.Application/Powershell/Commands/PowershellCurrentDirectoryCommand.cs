/*
 * Message carrying a directory path. Its constructor tags it CurrentDirectory and leaves the path
 * null until it is set.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellCurrentDirectoryCommand : PowershellCommand
    {
        public string CurrentDirectory { get; set; }
        
        public PowershellCurrentDirectoryCommand(Guid id) : base(id)
        {
            CommandType = PowershellCommandType.CurrentDirectory;
        }
    }
}
