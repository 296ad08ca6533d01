/*
 * Choice prompt that extends the caption-and-text prompt with a string-keyed option dictionary and
 * a default choice number. Its constructor runs after the base one, so PromptForChoice replaces
 * ReadPromptText as the type.
 */
using System;
using System.Collections.Generic;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellPromptForChoiceCommand : PowershellReadPromptTextCommand
    {
        public Dictionary<string, string> Options { get; set; }
        public int DefaultChoice { get; set; }

        public PowershellPromptForChoiceCommand(Guid id) : base(id)
        {
            CommandType = PowershellCommandType.PromptForChoice;
        }
    }
}
