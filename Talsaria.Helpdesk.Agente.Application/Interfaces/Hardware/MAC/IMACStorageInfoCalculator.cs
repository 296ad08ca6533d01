/*
 * Declares one synchronous computation that returns a SystemStorage.
 */
using Talsaria.Helpdesk.Agente.Domain.Hardware;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    public interface IMACStorageInfoCalculator
    {
        SystemStorage GetSystemStorage();
    }
}
