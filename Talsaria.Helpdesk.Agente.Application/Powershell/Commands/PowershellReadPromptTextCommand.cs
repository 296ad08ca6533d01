/*
 * Prompt message with a caption and text, tagged ReadPromptText. PowershellPromptForChoiceCommand
 * derives from it and replaces the type in its own constructor.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellReadPromptTextCommand : PowershellCommand
    {
        public string Caption { get; set; }
        public string Text { get; set; }

        public PowershellReadPromptTextCommand(Guid id) : base(id)
        {
            CommandType = PowershellCommandType.ReadPromptText;
        }
    }
}
