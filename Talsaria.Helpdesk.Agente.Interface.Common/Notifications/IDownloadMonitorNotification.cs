/*
 * Contract for a monitor that raises events when a download starts and completes.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Interface.Notifications
{
    public interface IDownloadMonitorNotification
    {
        event EventHandler<EventArgs> DownloadStarted;

        event EventHandler<EventArgs> DownloadCompleted;

        void Start(int timeToStart);
        
        void Stop();
    }
}
