/*
 * Declares one parse that takes no input and returns LshwDisplay entries.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface ILshwDisplayParser
    {
        IEnumerable<LshwDisplay> ParseLshwDisplay();
    }
}
