/*
 * Immutable progress report that NetworkScanner raises after each finished address.
 */
namespace Talsaria.Helpdesk.Dominio.Rede
{
    using System;

    public class NetworkScanProgressChangedEventArgs : EventArgs
    {
        public NetworkScanProgressChangedEventArgs(int progress, TimeSpan estimatedTime)
        {
            Progress = progress;
            EstimatedTime = estimatedTime;
        }

        /// <summary>
        /// Truncated whole percent from 0 to 100, e.g. 1 of 254 gives 0.
        /// </summary>
        public int Progress { get; }

        public TimeSpan EstimatedTime { get; }
    }
}
