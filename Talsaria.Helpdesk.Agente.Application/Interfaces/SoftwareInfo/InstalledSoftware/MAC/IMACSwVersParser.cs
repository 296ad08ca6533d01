/*
 * Returns a single MACSwVers record from ParseVersion.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware.MAC
{
    public interface IMACSwVersParser
    {
        MACSwVers ParseVersion();
    }
}
