/*
 * Base for PowerShell messages. The id is fixed at construction, and subclass constructors set
 * CommandType to mark their concrete kind.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public abstract class PowershellCommand
    {
        public Guid CommandId { get; }
        public PowershellCommandType CommandType { get; protected set; }

        protected PowershellCommand(Guid commandId)
        {
            this.CommandId = commandId;
        }
    }
}
