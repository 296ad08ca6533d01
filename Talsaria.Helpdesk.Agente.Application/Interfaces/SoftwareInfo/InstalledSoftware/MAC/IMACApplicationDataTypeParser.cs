/*
 * Returns a sequence of MACApplicationDataType records describing installed applications.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware.MAC
{
    public interface IMACApplicationDataTypeParser
    {
        IEnumerable<MACApplicationDataType> GetApplications();
    }
}
