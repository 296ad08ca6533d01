/*
 * Turns download monitor events into tray balloon tips. The constructor attaches handlers to
 * DownloadStarted and DownloadCompleted and then starts the monitor, so no event can arrive before
 * a handler exists. Each handler shows a balloon on the injected NotifyIcon, titled with this
 * assembly's version.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Talsaria.Helpdesk.Linguagem;

namespace Talsaria.Helpdesk.Agente.Interface.Notifications
{
    public class DesktopMessageNotificator : IDisposable
    {
        /// <summary>
        /// Passed as the monitor's Start argument; the monitor decides what the value means.
        /// </summary>
        private const int DOWNLOAD_VERIFICATION_TIME = 2000;

        /// <summary>
        /// Milliseconds the balloon tip is requested to stay visible.
        /// </summary>
        private const int TOOLTIP_TIMEOUT = 2000;

        /// <summary>
        /// Read once for each instance from the assembly that holds this class, in
        /// Version.ToString() form.
        /// </summary>
        private string _versao = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        
        private NotifyIcon _notifyIcon;

        private IDownloadMonitorNotification _downloadMonitorNotification;

        public DesktopMessageNotificator(
            IDownloadMonitorNotification downloadMonitorNotification,
            NotifyIcon notifyIcon
        )
        {
            _notifyIcon = notifyIcon;
            _downloadMonitorNotification = downloadMonitorNotification;

            _downloadMonitorNotification.DownloadStarted += DownloadStarted;
            _downloadMonitorNotification.DownloadCompleted += DownloadCompleted;

            _downloadMonitorNotification.Start(DOWNLOAD_VERIFICATION_TIME);
        }
        
        public void Dispose()
        {
            // Detaches both handlers, so later monitor events no longer raise balloons.
            _downloadMonitorNotification.DownloadStarted -= DownloadStarted;
            _downloadMonitorNotification.DownloadCompleted -= DownloadCompleted;
        }

        private void DownloadStarted(object sender, EventArgs e)
        {
            _notifyIcon.ShowBalloonTip(TOOLTIP_TIMEOUT, $"Client Helpdesk v{_versao}", Resources.MSG_DOWNLOAD_INICIADO,
                ToolTipIcon.Info);
        }

        private void DownloadCompleted(object sender, EventArgs e)
        {
            _notifyIcon.ShowBalloonTip(TOOLTIP_TIMEOUT, $"Client Helpdesk v{_versao}", Resources.MSG_DOWNLOAD_COMPLETO,
                ToolTipIcon.Info);
        }
    }
}
