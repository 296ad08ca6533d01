using System;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Network.Args
{
    /// <summary>
    /// A device that answered during a network scan.
    /// </summary>
    public class NetworkDeviceFoundEventArgs : EventArgs
    {
        public string IpAddress { get; }
        public string MacAddress { get; }
        public string HostName { get; }
        public int TTL { get; }

        public NetworkDeviceFoundEventArgs(string ipAddress, string macAddress, string hostName, int ttl)
        {
            IpAddress = ipAddress;
            MacAddress = macAddress;
            HostName = hostName;
            TTL = ttl;
        }
    }
}
