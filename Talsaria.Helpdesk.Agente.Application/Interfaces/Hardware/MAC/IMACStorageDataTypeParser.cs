/*
 * Declares named per-property callbacks over MACStorageDataType and a parse of storage units whose
 * removeMounts flag defaults to true.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    public interface IMACStorageDataTypeParser
    {
        void SetAction(string propertyName, Action<string, MACStorageDataType> action);
        IEnumerable<MACStorageDataType> ParseStorageUnits(bool removeMounts = true);
    }
}
