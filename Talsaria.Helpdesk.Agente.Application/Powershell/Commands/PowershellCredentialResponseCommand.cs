/*
 * Message carrying a user name and password for a credential response. The constructor tags it
 * CredentialResponse and leaves both strings null until assigned.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellCredentialResponseCommand : PowershellCommand
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        
        public PowershellCredentialResponseCommand(Guid id) : base(id)
        {
            CommandType = PowershellCommandType.CredentialResponse;
        }
    }
}
