/*
 * Runs a network scan from an IP and streams the devices it finds to the scanner API in batches,
 * along with progress updates. ExecuteScanAsync first reads the parameters into fields through
 * VerifyScan. PerformScan then subscribes to the scanner's events, runs it, sends the leftover
 * devices, marks the scan finished and unsubscribes. The device buffer is shared by the event
 * handlers and PerformScan and is only touched under _objLock. Cancel cancels the current token
 * and installs a fresh one.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network.Args;
using Talsaria.Helpdesk.Agente.Application.Network;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    public class NetworkScannerFacade : INetworkScannerFacade
    {
        /// <summary>
        /// A scan id equal to this means there is nothing to scan.
        /// </summary>
        public const int NO_SCAN = 0;
        public const int DEFAULT_DEVICES_TO_SEND_TO_API = 10;
        /// <summary>
        /// Milliseconds.
        /// </summary>
        public const int DEFAULT_ICMP_TIMEOUT = 1000;
        /// <summary>
        /// Progress step in percent between API notifications.
        /// </summary>
        public const int DEFAULT_NOTIFICATION_PROGRESS = 5;

        private readonly INetworkScanner _networkScanner;
        private readonly IScannerAPI _scannerAPI;
        private readonly IMapper _mapper;
        private readonly ILogger<NetworkScannerFacade> _logger;
        private readonly INetworkManager _networkManager;
        private int _scanId;
        private string _mask;
        /// <summary>
        /// Devices found but not yet sent, guarded by _objLock.
        /// </summary>
        private List<DispositivoEscaneado> _devicesList;
        private CancellationTokenSource _tokenSource;
        private int _devicesToSendToAPI;
        private int _progressToNotify;
        /// <summary>
        /// Last percent sent, so the same value is not reported twice.
        /// </summary>
        private int _lastProgressNotified;
        private object _objLock = new();

        public NetworkScannerFacade(
            INetworkScanner networkScanner,
            INetworkManager networkManager,
            IMapper mapper,
            IScannerAPI scannerAPI,
            ILogger<NetworkScannerFacade> logger)
        {
            ArgumentNullException.ThrowIfNull(networkScanner);
            ArgumentNullException.ThrowIfNull(networkManager);
            ArgumentNullException.ThrowIfNull(mapper);
            ArgumentNullException.ThrowIfNull(scannerAPI);
            ArgumentNullException.ThrowIfNull(logger);

            _networkScanner = networkScanner;
            _networkManager = networkManager;
            _mapper = mapper;
            _scannerAPI = scannerAPI;
            _logger = logger;
            _devicesList = new();
            _tokenSource = new();
        }

        /// <summary>
        /// Every setting is stored in a field and applied to the scanner even when the id turns out
        /// to be zero. With null parameters the id is 0, so no scan runs.
        /// </summary>
        private int VerifyScan(NetworkScanParameters parameters)
        {
            _scanId = parameters?.EscaneamentoId ?? 0;
            _devicesToSendToAPI = parameters?.QuantidadeDispositivosPorRequisicao ?? DEFAULT_DEVICES_TO_SEND_TO_API;

            // A batch size of zero or less falls back to the default.
            if (_devicesToSendToAPI < 1)
            {
                _devicesToSendToAPI = DEFAULT_DEVICES_TO_SEND_TO_API;
            }

            // For example, a step of 0 or 150 becomes 5.
            _progressToNotify = parameters?.ProgressNotificacao ?? DEFAULT_NOTIFICATION_PROGRESS;
            if (_progressToNotify <= 0 || _progressToNotify > 100)
            {
                _progressToNotify = DEFAULT_NOTIFICATION_PROGRESS;
            }

            var icmpTimeout = parameters?.IcmpTimeout ?? DEFAULT_ICMP_TIMEOUT;
            _networkScanner.IcmpTimeout = TimeSpan.FromMilliseconds(icmpTimeout);

            _logger.LogInformation(Resources.MSG_NETWORK_SCAN_CONFIG, _scanId, _devicesToSendToAPI, _progressToNotify, icmpTimeout);
            return _scanId;
        }

        public async Task ExecuteScanAsync(string ip, NetworkScanParameters parameters)
        {
            // A scan already in progress is not restarted, and its settings are kept.
            if (_networkScanner.IsRunning)
            {
                _logger.LogInformation(Resources.MSG_NETWORK_SCAN_ALREADY_RUNNING);
                return;
            }

            if (VerifyScan(parameters) != NO_SCAN)
            {
                await PerformScan(ip);
                return;
            }
            _logger.LogInformation(Resources.MSG_NO_NETWORK_SCAN_AVAILABLE);
        }

        private async Task PerformScan(string ip)
        {
            try
            {
                // Drops devices left over from an earlier scan.
                _devicesList.Clear();

                _logger.LogInformation(Resources.MSG_STARTING_NETWORK_SCAN_IP, ip);

                // Handlers are attached before RunAsync so that no event is missed, and detached
                // in finally so that a later scan does not attach them twice.
                _networkScanner.ProgressChanged += ProgressChanged;
                _networkScanner.NetworkDeviceFound += NetworkDeviceFound;

                // Fetched once and kept, because every found device records it.
                _mask = _networkManager.GetMask(ip);

                var sucess = await _networkScanner.RunAsync(ip, _mask, _tokenSource.Token);
                // Leftovers are sent only when RunAsync reports success. They are copied under the
                // lock, since a handler may still be adding.
                if (sucess && _devicesList.Count > 0)
                {
                    List<DispositivoEscaneado> rest;
                    lock (_objLock)
                    {
                        rest = _devicesList.ToList();
                        _devicesList.Clear();
                    }
                    await SendDevicesToAPI(rest);
                }

                // Reached after a run whether or not it succeeded, but skipped if anything earlier
                // throws.
                await _scannerAPI.FinishScanAsync(_scanId);
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_PERFORM_NETWORK_SCAN);
            }
            finally
            {
                // Reset so that the next scan can report its first step.
                _lastProgressNotified = 0;
                _networkScanner.ProgressChanged -= ProgressChanged;
                _networkScanner.NetworkDeviceFound -= NetworkDeviceFound;
            }
        }

        private async void NetworkDeviceFound(object sender, NetworkDeviceFoundEventArgs e)
        {
            // The found device is recorded with a fixed 0 in its fifth field.
            var dispositivo = new DispositivoEscaneado(_scanId, e.IpAddress, e.MacAddress, e.HostName, 0, _mask, e.TTL);
            List<DispositivoEscaneado> batch = null;
            lock (_objLock)
            {
                _devicesList.Add(dispositivo);
                // A whole batch is taken from the list under the lock, so each device is sent once.
                if (_devicesList.Count >= _devicesToSendToAPI)
                {
                    // For example, with a batch size of 10, the tenth device takes devices 0 to 9
                    // off the list and sends them. With a reinserted failed batch the list can
                    // hold more, and only the first 10 go.
                    batch = _devicesList.GetRange(0, _devicesToSendToAPI);
                    _devicesList.RemoveRange(0, _devicesToSendToAPI);
                }
            }
            if (batch != null)
            {
                await SendDevicesToAPI(batch);
            }
        }

        private async void ProgressChanged(object sender, NetworkScanProgressChangedEventArgs e)
        {
            _logger.LogInformation(Resources.MSG_NETWORK_SCAN_PROGRESS, e.Progress, e.EstimatedTime);
            // With a step of 5, progress 10 is sent once, a repeated 10 is skipped and 12 is never
            // sent. Progress 0 is skipped while the last sent value is 0.
            if (e.Progress % _progressToNotify == 0 && e.Progress != _lastProgressNotified)
            {
                _lastProgressNotified = e.Progress;
                await SendProgressToAPI(e.Progress, e.EstimatedTime);
            }
        }

        private async Task SendProgressToAPI(int progress, TimeSpan estimatedTime)
        {
            try
            {
                _logger.LogInformation(Resources.MSG_REPORTING_NETWORK_SCAN_PROGRESS, progress, estimatedTime);
                await _scannerAPI.SendProgressAsync(_scanId, progress, estimatedTime);
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_SEND_NETWORK_SCAN_PROGRESS_TO_API);
            }
        }

        private async Task SendDevicesToAPI(List<DispositivoEscaneado> sending)
        {
            try
            {
                _logger.LogInformation(Resources.MSG_SENDING_DEVICES_TO_API, sending.Count);
                var devices = _mapper.Map<IEnumerable<DispositivoEscaneadoDTO>>(sending);
                await _scannerAPI.CreateScannedDevicesAsync(devices);
            }
            catch (Exception ex)
            {
                // A failed send keeps its devices for the next send.
                lock (_objLock)
                {
                    // Inserting at the front keeps the original order for the next batch or the
                    // final send.
                    _devicesList.InsertRange(0, sending);
                }
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_SEND_NETWORK_DEVICES_TO_API);
            }
        }

        /// <summary>
        /// Cancels the running scan; a new token source replaces the cancelled one, so later scans
        /// start with a fresh token.
        /// </summary>
        public void Cancel()
        {
            _lastProgressNotified = 0;
            // The old source is cancelled before it is replaced, so a running RunAsync holding its
            // token sees the cancellation.
            _tokenSource.Cancel();
            _tokenSource = new();
        }
    }
}
