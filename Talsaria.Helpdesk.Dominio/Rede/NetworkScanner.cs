/*
 * Scans a subnet by expanding the address and mask into hosts and starting one task per host. Each
 * task asks ARP for a MAC; hosts that answer get a reverse DNS name and a ping TTL and are
 * reported through NetworkDeviceFound. Every task that runs then bumps a shared counter and raises
 * ProgressChanged. Run shares its token with the tasks through _token, and both events fire on
 * thread-pool threads.
 */
namespace Talsaria.Helpdesk.Dominio.Rede
{
    using Talsaria.Helpdesk.Infraestrutura.Rede;

    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Threading;
    using System.Threading.Tasks;
    using Talsaria.Helpdesk.Dominio.Extensions;

    public class NetworkScanner : INetworkScanner
    {
        /// <summary>
        /// Set by Run before any task starts and read by each task.
        /// </summary>
        private CancellationToken _token;

        /// <summary>
        /// Both dependencies are required; null throws ArgumentNullException.
        /// </summary>
        public NetworkScanner(IIcmpClient icmpClient, IArpRequest arpRequest)
        {
            _icmpClient = icmpClient ?? throw new ArgumentNullException(nameof(icmpClient));
            _arpRequest = arpRequest ?? throw new ArgumentNullException(nameof(arpRequest));
        }

        public bool IsRunning => _isRunning;

        public event EventHandler<NetworkDeviceFoundEventArgs> NetworkDeviceFound;

        public event EventHandler<NetworkScanProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// True for the whole of Run and reset in its finally block even when the scan throws.
        /// </summary>
        private bool _isRunning = false;
        /// <summary>
        /// Sent as the TTL of each ping in GetTtl.
        /// </summary>
        public int Ttl { get; set; } = 128;

        /// <summary>
        /// Gets or sets the maximum time in milliseconds. The default value is 1,000 milliseconds (1 second).
        /// </summary>
        public TimeSpan IcmpTimeout { get; set; } = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Gets or sets the ICMP packet buffer used when pinging IP addresses using ICMP. The default length is 32 characters.
        /// </summary>
        public string IcmpBuffer { get; set; } = new string('a', 32);

        private readonly IIcmpClient _icmpClient;

        private readonly IArpRequest _arpRequest;

        /// <summary>
        /// Returns true when every host task finished and false when cancellation ended the scan;
        /// other task exceptions propagate.
        /// </summary>
        public async Task<bool> Run(string ipAddress, string mask, CancellationToken token)
        {
            // if is running
            if (_isRunning) throw new InvalidOperationException("The network scan is already running.");

            // set running = true
            _isRunning = true;
            _token = token;
            try
            {
                // run network scan
                return await RunScanner(ipAddress, mask);
            }
            finally
            {
                // set running = false
                _isRunning = false;
            }
        }

        private async Task<bool> RunScanner(string ipAddress, string mask)
        {
            var isCompleted = true;

            var swEta = Stopwatch.StartNew();

            var segment = new IPSegment(ipAddress, mask);
            // Listed up front so the total is known; with no hosts WhenAll completes at once, the
            // result is true and no progress event fires.
            var ips = segment.Hosts().ToList();
            int totalIps = ips.Count;
            int currentQuantity = 0;
            object objLock = new object();

            // fire all tasks
            var tasks = ips.Select(x => Task.Run(() =>
            {
                // cancellation
                if (_token.IsCancellationRequested)
                {
                    // Task.Run got the same token, so this marks the task canceled; tasks not yet
                    // started at cancellation never run and report no progress.
                    _token.ThrowIfCancellationRequested();
                }

                var stringIP = IpHelpers.ToIpString(x);
                // A null MAC means no device, so DNS and ping are skipped.
                string macAddress = _arpRequest.GetMacAddress(stringIP);

                if (macAddress != null)
                {
                    string hostName = null;
                    try
                    {
                        // Any DNS failure is swallowed, leaving hostName null.
                        hostName = Dns.GetHostEntry(stringIP).HostName;
                    }
                    catch { }

                    // ttl
                    int ttl = GetTtl(stringIP);

                    // raise event
                    if (!_token.IsCancellationRequested)
                    {
                        RaiseNetworkDeviceFound(
                            new NetworkDeviceFoundEventArgs(stringIP, hostName, macAddress, ttl)
                        );
                    }
                }

                // to be thread safe
                lock (objLock)
                {
                    // Increment, calculation and event share one lock, so reported progress never
                    // goes backwards and handlers run one at a time. E.g. 127 of 254 done after 30
                    // s gives 50 and an ETA of 0.5 min / 127 × 127 = 30 s.
                    Interlocked.Increment(ref currentQuantity);
                    var progress = (int)((double)currentQuantity / totalIps * 100);
                    var estimatedTime = swEta.GetEta(currentQuantity, totalIps);


                    if (!_token.IsCancellationRequested)
                    {
                        RaiseProgressChanged(
                            new NetworkScanProgressChangedEventArgs(progress, estimatedTime)
                        );
                    }
                }
            }, _token));

            // await all tasks
            try
            {
                // Cancellation surfaces here as OperationCanceledException; a fault from ARP or an
                // event handler is rethrown instead.
                await Task.WhenAll(tasks);
            }
            catch (OperationCanceledException)
            {
                isCompleted = false;
            }

            // stop watch
            swEta.Stop();

            // finished
            return isCompleted;
        }

        /// <summary>
        /// Returns the reply TTL only on Success, otherwise -1, also on any exception; the default
        /// 1 s timeout is passed as 1000 ms.
        /// </summary>
        private int GetTtl(string ip)
        {
            try
            {
                PingReply pingReply = _icmpClient.Ping(
                    ip,
                    IcmpBuffer,
                    (int)IcmpTimeout.TotalMilliseconds,
                    Ttl);

                if (pingReply.Status == IPStatus.Success)
                {
                    return pingReply.Options.Ttl;
                }
            }
            catch { }

            return -1;
        }

        /// <summary>
        /// Handlers run on the scanning task's thread; an exception they throw faults that task and
        /// escapes from Run.
        /// </summary>
        protected virtual void RaiseNetworkDeviceFound(NetworkDeviceFoundEventArgs e)
        {
            NetworkDeviceFound?.Invoke(this, e);
        }

        protected virtual void RaiseProgressChanged(NetworkScanProgressChangedEventArgs e)
        {
            ProgressChanged?.Invoke(this, e);
        }
    }
}
