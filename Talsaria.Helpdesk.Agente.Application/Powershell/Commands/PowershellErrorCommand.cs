/*
 * Flattens a PowerShell error into plain strings: message, category, fully qualified error id,
 * invocation name and position text. The message is tagged Error, and each string stays null until
 * it is filled in.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellErrorCommand : PowershellCommand
    {
        public string Message { get; set; }
        public string CategoryInfo { get; set; }
        public string FullyQualifiedErrorId { get; set; }
        public string InvocationName { get; set; }
        public string PositionMessage { get; set; }

        public PowershellErrorCommand(Guid id) : base(id)
        {
            CommandType = PowershellCommandType.Error;
        }
    }
}
