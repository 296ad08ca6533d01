/*
 * Declares one lookup that returns ModInfo for a module name.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface IModInfoParser
    {
        ModInfo GetModInfo(string moduleName);
    }
}
