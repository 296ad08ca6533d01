/*
 * Base contract, extended by the monitor and watcher interfaces, for publishing EventLogInfo
 * entries.
 */
using Talsaria.Helpdesk.Model;
using System;

namespace Talsaria.Helpdesk.Infraestrutura.EventViewer
{
    public interface IEventViewerMessageReceived
    {
        event EventHandler<EventLogInfo> MessageReceived;
    }
}
