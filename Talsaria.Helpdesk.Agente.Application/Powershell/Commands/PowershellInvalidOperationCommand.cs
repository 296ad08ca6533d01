/*
 * Message carrying a PowershellCommandErrorType value and tagged CommandError. Unlike the settable
 * payloads elsewhere, that value is required by the constructor and has a private setter, so it is
 * fixed after creation.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellInvalidOperationCommand : PowershellCommand
    {
        public PowershellCommandErrorType CommandError { get; private set; }
        
        public PowershellInvalidOperationCommand(Guid commandId, PowershellCommandErrorType commandError) : base(commandId)
        {
            this.CommandError = commandError;
            CommandType = PowershellCommandType.CommandError;
        }
    }
}
