/*
 * Declares one synchronous listing of SoundDevice entries.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface ILspciSoundParser
    {
        IEnumerable<SoundDevice> ListSoundDevices();
    }
}
