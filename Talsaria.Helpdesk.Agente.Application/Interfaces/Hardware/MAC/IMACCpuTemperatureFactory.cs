/*
 * Declares obtaining an IMACCpuTemperature for a processor name string.
 */
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACCpuTemperatureFactory
    {
        IMACCpuTemperature GetTemperatureInfo(string processorName);
    }

}
