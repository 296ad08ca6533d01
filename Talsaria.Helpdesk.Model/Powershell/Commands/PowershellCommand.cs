using System;
using Talsaria.Helpdesk.Model.Powershell.Enums;

namespace Talsaria.Helpdesk.Model.Powershell.Commands
{
    /// <summary>
    /// Base of the shell command messages; each subclass constructor sets CommandType.
    /// </summary>
    public abstract class PowershellCommand
    {
        public Guid CommandId { get; }
        public PowershellCommandType CommandType { get; protected set; }

        protected PowershellCommand(Guid commandId)
        {
            CommandId = commandId;
        }
    }
}
