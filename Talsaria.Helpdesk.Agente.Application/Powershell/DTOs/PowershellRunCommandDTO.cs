/*
 * Transfer object holding the command text, with CommandType preset to RunCommand. The inherited
 * id stays Guid.Empty until it is set.
 */
using System.Diagnostics.CodeAnalysis;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.DTOs
{
    [ExcludeFromCodeCoverage]
    public class PowershellRunCommandDTO : PowershellCommandDTO
    {
        public string Command { get; set; }

        public PowershellRunCommandDTO()
        {
            CommandType = PowershellCommandType.RunCommand;
        }
    }
}
