/*
 * Declares one synchronous parse that takes no input and returns GlxInfo entries.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface IGlxInfoParser 
    {
        IEnumerable<GlxInfo> ParseGlxInfo();
    }
}
