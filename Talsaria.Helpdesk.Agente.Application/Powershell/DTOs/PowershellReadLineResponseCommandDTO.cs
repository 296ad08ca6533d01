/*
 * Transfer object carrying an Input string, with CommandType preset to ReadLineResponse by its
 * parameterless constructor. Input stays null until it is assigned.
 */
using System.Diagnostics.CodeAnalysis;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.DTOs
{
    [ExcludeFromCodeCoverage]
    public class PowershellReadLineResponseCommandDTO : PowershellCommandDTO
    {
        public string Input { get; set; }

        public PowershellReadLineResponseCommandDTO()
        {
            CommandType = PowershellCommandType.ReadLineResponse;
        }
    }
}
