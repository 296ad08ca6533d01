/*
 * Immutable data for one discovered device, set once by the constructor.
 */
namespace Talsaria.Helpdesk.Dominio.Rede
{
    using System;

    public class NetworkDeviceFoundEventArgs : EventArgs
    {
        public NetworkDeviceFoundEventArgs(string ipAddress, string hostName, string macAddress, int tTL)
        {
            IpAddress = ipAddress;
            HostName = hostName;
            MacAddress = macAddress;
            TTL = tTL;
        }

        public string IpAddress { get; }

        /// <summary>
        /// NetworkScanner passes null when reverse DNS fails.
        /// </summary>
        public string HostName { get; }

        public string MacAddress { get; }

        /// <summary>
        /// NetworkScanner passes -1 when the ping gets no successful reply.
        /// </summary>
        public int TTL { get; }
    }
}
