/*
 * Represents a command that failed, tied to the failed command's id and an error kind. The
 * constructor passes the id to PowershellCommand and records the error. It then fixes the command
 * type to CommandError, so consumers can branch on the type alone.
 */
using Talsaria.Helpdesk.Model.Powershell.Commands;
using Talsaria.Helpdesk.Model.Powershell.Enums;
using System;

namespace Powershell.Model.DTOs
{
    public class PowershellInvalidOperationCommand : PowershellCommand
    {
        public PowershellCommandErrorType CommandError { get; private set; }

        public PowershellInvalidOperationCommand(Guid commandId, PowershellCommandErrorType commandError) : base(commandId)
        {
            CommandError = commandError;
            // Assigned after the base constructor runs, so this type always reports CommandError
            // whatever the base set.
            CommandType = PowershellCommandType.CommandError;
        }
    }
}
