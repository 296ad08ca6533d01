/*
 * Declares per-property callbacks registered by name, each taking a string and a MACDiskDataType,
 * plus a listing of disks.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACDiskDataTypeParser
    {
        void SetAction(string propertyName, Action<string, MACDiskDataType> action);
        IEnumerable<MACDiskDataType> GetDisks();
    }
}
