/*
 * Declares a Windows-only source of log name strings for the event viewer code.
 */
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer
{
    [SupportedOSPlatform("Windows")]
    public interface IEventViewerLogNames
    {
        IEnumerable<string> GetLogNames();
    }
}
