/*
 * Credential prompt carrying a caption, a message, a user name, a target name, and CredentialTypes
 * and UIOptions values, tagged PromptForCredential. Every property is settable and stays null or
 * zero until assigned.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellPromptForCredentialCommand : PowershellCommand
    {
        public string Caption { get; set; }
        public string Message { get; set; }
        public string UserName { get; set; }
        public string TargetName { get; set; }
        public CredentialTypes CredentialType { get; set; }
        public UIOptions UIOptions { get; set; }
        
        public PowershellPromptForCredentialCommand(Guid id) : base(id)
        {
            CommandType = PowershellCommandType.PromptForCredential;
        }
    }
}
