/*
 * Contract for an asynchronous scan of the network given by an IP address and mask. The scan is
 * tuned by Ttl, IcmpTimeout and IcmpBuffer, and reports through the NetworkDeviceFound and
 * ProgressChanged events. IsRunning exposes its running state, and a cancellation token can stop
 * it.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network.Args;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Network
{
    public interface INetworkScanner
    {
        bool IsRunning { get; }

        int Ttl { get; set; }

        TimeSpan IcmpTimeout { get; set; }

        string IcmpBuffer { get; set; }

        event EventHandler<NetworkDeviceFoundEventArgs> NetworkDeviceFound;

        event EventHandler<NetworkScanProgressChangedEventArgs> ProgressChanged;

        Task<bool> RunAsync(string ipAddress, string networkMask, CancellationToken cancellationToken);
    }
}
