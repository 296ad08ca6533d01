using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network.Args;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Network
{
    /// <summary>
    /// Pings every host of the network of an address and its mask. A host that answers is a device
    /// found, with its MAC address from the ARP table (null when it has none, as for the machine's
    /// own addresses), its name from a reverse lookup and the TTL of its answer. Progress is raised
    /// after each host, in percent of the hosts done.
    /// </summary>
    public class NetworkScanner : INetworkScanner
    {
        /// <summary>
        /// How many hosts are pinged at the same time.
        /// </summary>
        public const int MAX_PARALLEL_PINGS = 64;

        private readonly IIcmpClient _icmpClient;
        private readonly IArpRequest _arpRequest;
        private readonly IDnsClient _dnsClient;
        private int _isRunning;

        public NetworkScanner(IIcmpClient icmpClient, IArpRequest arpRequest, IDnsClient dnsClient)
        {
            ArgumentNullException.ThrowIfNull(icmpClient);
            ArgumentNullException.ThrowIfNull(arpRequest);
            ArgumentNullException.ThrowIfNull(dnsClient);

            _icmpClient = icmpClient;
            _arpRequest = arpRequest;
            _dnsClient = dnsClient;
        }

        public bool IsRunning => _isRunning == 1;

        public int Ttl { get; set; } = 128;

        /// <summary>
        /// Time to wait for each answer; one second by default.
        /// </summary>
        public TimeSpan IcmpTimeout { get; set; } = TimeSpan.FromSeconds(1);

        /// <summary>
        /// The payload of each ping; 32 characters by default.
        /// </summary>
        public string IcmpBuffer { get; set; } = new string('a', 32);

        public event EventHandler<NetworkDeviceFoundEventArgs> NetworkDeviceFound;

        public event EventHandler<NetworkScanProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// False when the scan was cancelled before every host was pinged. Throws
        /// InvalidOperationException when a scan is already running.
        /// </summary>
        public async Task<bool> RunAsync(string ipAddress, string networkMask, CancellationToken cancellationToken)
        {
            if (Interlocked.Exchange(ref _isRunning, 1) == 1)
            {
                throw new InvalidOperationException("The network scan is already running.");
            }

            try
            {
                var hosts = new IPSegment(ipAddress, networkMask).Hosts().ToList();
                var done = 0;
                var stopwatch = Stopwatch.StartNew();
                var options = new ParallelOptions { CancellationToken = cancellationToken, MaxDegreeOfParallelism = MAX_PARALLEL_PINGS };

                await Parallel.ForEachAsync(hosts, options, async (host, token) =>
                {
                    await ScanHostAsync(IPSegment.ToIpString(host), token);

                    var count = Interlocked.Increment(ref done);
                    if (!token.IsCancellationRequested)
                    {
                        var progress = (int)((double)count / hosts.Count * 100);
                        // The time left follows the average time per host so far.
                        var estimatedTime = TimeSpan.FromTicks(stopwatch.Elapsed.Ticks / count * (hosts.Count - count));
                        ProgressChanged?.Invoke(this, new NetworkScanProgressChangedEventArgs(progress, estimatedTime));
                    }
                });

                return true;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
            finally
            {
                Interlocked.Exchange(ref _isRunning, 0);
            }
        }

        private async Task ScanHostAsync(string ip, CancellationToken token)
        {
            int ttl;
            try
            {
                var reply = _icmpClient.Ping(ip, IcmpBuffer, (int)IcmpTimeout.TotalMilliseconds, Ttl);
                if (reply.Status != IPStatus.Success)
                {
                    return;
                }

                ttl = reply.Ttl;
            }
            catch (Exception)
            {
                // A host the ping cannot reach is not a device.
                return;
            }

            var macAddress = _arpRequest.GetMacAddress(ip);
            var hostName = await _dnsClient.GetHostnameAsync(ip);

            if (!token.IsCancellationRequested)
            {
                NetworkDeviceFound?.Invoke(this, new NetworkDeviceFoundEventArgs(ip, macAddress, hostName, ttl));
            }
        }
    }
}
