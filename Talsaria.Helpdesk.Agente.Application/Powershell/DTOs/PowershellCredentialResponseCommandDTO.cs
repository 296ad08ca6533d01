/*
 * Transfer counterpart of the credential response, with a settable user name and password. The
 * parameterless constructor presets CredentialResponse, but CommandType stays settable, so a later
 * assignment can change it.
 */
using System.Diagnostics.CodeAnalysis;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.DTOs
{
    [ExcludeFromCodeCoverage]
    public class PowershellCredentialResponseCommandDTO : PowershellCommandDTO
    {
        public string UserName { get; set; }
        public string Password { get; set; }

        public PowershellCredentialResponseCommandDTO()
        {
            CommandType = PowershellCommandType.CredentialResponse;
        }
    }
}
