/*
 * Contract for a cancellable scan of an address and mask that reports found devices and progress
 * through events, with ping TTL, timeout and buffer settings.
 */
namespace Talsaria.Helpdesk.Dominio.Rede
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    public interface INetworkScanner
    {
        bool IsRunning { get; }

        int Ttl { get; set; }

        TimeSpan IcmpTimeout { get; set; }

        string IcmpBuffer { get; set; }

        event EventHandler<NetworkDeviceFoundEventArgs> NetworkDeviceFound;
        event EventHandler<NetworkScanProgressChangedEventArgs> ProgressChanged;

        Task<bool> Run(string ipAddress, string networkMask, CancellationToken cancellationToken);
    }
}
