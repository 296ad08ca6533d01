/*
 * Declares named per-property callbacks over MACDiskUtilInfo and a parse of one disk identifier
 * into that type.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    public interface IMACDiskUtilInfoParser
    {
        void SetAction(string propertyName, Action<string, MACDiskUtilInfo> action);
        MACDiskUtilInfo ParseData(string diskIdentifier);
    }
}
