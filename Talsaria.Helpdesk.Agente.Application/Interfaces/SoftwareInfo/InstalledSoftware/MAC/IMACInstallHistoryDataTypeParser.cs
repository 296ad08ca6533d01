/*
 * Parses install history into a sequence of MACInstallHistoryDataType records through
 * ParseHistoryDataType.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware.MAC
{
    public interface IMACInstallHistoryDataTypeParser
    {
        IEnumerable<MACInstallHistoryDataType> ParseHistoryDataType();
    }
}
