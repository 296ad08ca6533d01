using System;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Network.Args
{
    /// <summary>
    /// Progress of a network scan, in percent, with the time estimated to finish.
    /// </summary>
    public class NetworkScanProgressChangedEventArgs : EventArgs
    {
        public int Progress { get; }
        public TimeSpan EstimatedTime { get; }

        public NetworkScanProgressChangedEventArgs(int progress, TimeSpan estimatedTime)
        {
            Progress = progress;
            EstimatedTime = estimatedTime;
        }
    }
}
