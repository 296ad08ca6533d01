/*
 * Declares one MacOS-only synchronous listing of MACAudioDataType entries, marked for the platform
 * analyzer.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACAudioDataTypeParser
    {
        IEnumerable<MACAudioDataType> GetAudioDevices();
    }
}
