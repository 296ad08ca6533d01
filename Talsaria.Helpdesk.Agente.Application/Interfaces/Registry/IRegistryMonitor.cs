/*
 * Windows-only registry watcher: Start and Stop bracket monitoring, RegChanged signals a change,
 * and Error carries failures through ErrorEventHandler.
 */
using System;
using System.IO;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Registry
{
    [SupportedOSPlatform("Windows")]
    public interface IRegistryMonitor
    {

        event EventHandler RegChanged;
        event ErrorEventHandler Error;
        void Start();
        void Stop();
    }
}
