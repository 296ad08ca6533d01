/*
 * Declares a Windows-only MessageReceived event that carries EventLogInfo; both the monitor and
 * watcher interfaces extend it.
 */
using Talsaria.Helpdesk.Agente.Domain.EventViewer;
using System;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer
{
    [SupportedOSPlatform("Windows")]
    public interface IEventViewerMessageReceived
    {
        event EventHandler<EventLogInfo> MessageReceived;
    }
}
