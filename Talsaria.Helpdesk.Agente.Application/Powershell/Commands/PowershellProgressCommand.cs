/*
 * Progress update with an activity, a status description, a percent complete and seconds
 * remaining, tagged WriteProgress. The integer fields are not range-checked here.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Commands
{
    public class PowershellProgressCommand : PowershellCommand
    {
        public int SecondsRemaining { get; set;  }
        public string Activity { get; set; }
        public string StatusDescription { get; set; }
        public int PercentComplete { get; set; }

        public PowershellProgressCommand(Guid newGuid) : base(newGuid)
        {
            CommandType = Enums.PowershellCommandType.WriteProgress;
        }
    }
}
