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
    /// <summary>
    /// Runs a network scan and reports devices in batches, progress at fixed percentage steps, and
    /// completion.
    /// </summary>
    public class NetworkScannerFacade : INetworkScannerFacade
    {
        /// <summary>
        /// A scan id of zero means no scan was requested.
        /// </summary>
        public const int NO_SCAN = 0;
        public const int DEFAULT_DEVICES_TO_SEND_TO_API = 10;
        public const int DEFAULT_ICMP_TIMEOUT = 1000;
        public const int DEFAULT_NOTIFICATION_PROGRESS = 5;

        private readonly INetworkScanner _networkScanner;
        private readonly IScannerAPI _scannerAPI;
        private readonly IMapper _mapper;
        private readonly ILogger<NetworkScannerFacade> _logger;
        private readonly INetworkManager _networkManager;
        private int _scanId;
        private string _mask;
        private List<DispositivoEscaneado> _devicesList;
        private CancellationTokenSource _tokenSource;
        private int _devicesToSendToAPI;
        private int _progressToNotify;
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

        private int VerifyScan(NetworkScanParameters parameters)
        {
            // A null parameters object gives scan id 0, so nothing runs.
            _scanId = parameters?.EscaneamentoId ?? 0;
            _devicesToSendToAPI = parameters?.QuantidadeDispositivosPorRequisicao ?? DEFAULT_DEVICES_TO_SEND_TO_API;

            // A batch size of zero or less falls back to the default, which also keeps the modulo
            // in NetworkDeviceFound from dividing by zero.
            if (_devicesToSendToAPI < 1)
            {
                _devicesToSendToAPI = DEFAULT_DEVICES_TO_SEND_TO_API;
            }

            _progressToNotify = parameters?.ProgressNotificacao ?? DEFAULT_NOTIFICATION_PROGRESS;
            // Only 1 to 100 is accepted; for example, 5 reports at 5, 10, 15 and so on.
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
            if (VerifyScan(parameters) != NO_SCAN)
            {
                // A scan already in progress is not restarted; the settings above have still been
                // applied to the scanner.
                if (_networkScanner.IsRunning)
                {
                    _logger.LogInformation(Resources.MSG_NETWORK_SCAN_ALREADY_RUNNING);
                    return;
                }

                await PerformScan(ip);
                return;
            }
            _logger.LogInformation(Resources.MSG_NO_NETWORK_SCAN_AVAILABLE);
        }

        private async Task PerformScan(string ip)
        {
            try
            {
                // Devices left over from an earlier run would otherwise be sent under the new scan
                // id.
                _devicesList.Clear();

                _logger.LogInformation(Resources.MSG_STARTING_NETWORK_SCAN_IP, ip);

                _networkScanner.ProgressChanged += ProgressChanged;
                _networkScanner.NetworkDeviceFound += NetworkDeviceFound;

                _mask = _networkManager.GetMask(ip);

                var sucess = await _networkScanner.RunAsync(ip, _mask, _tokenSource.Token);
                // After a batch send, the list only holds the remainder; for example, 23 devices
                // with batches of 10 leaves 3 to send here.
                if (sucess && _devicesList.Count > 0)
                {
                    await SendDevicesToAPI();
                }

                // Completion is reported even when the scan was not successful.
                await _scannerAPI.FinishScanAsync(_scanId);
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_PERFORM_NETWORK_SCAN);
            }
            finally
            {
                // Handlers are detached in every case, so repeated scans do not add duplicate
                // subscriptions.
                _lastProgressNotified = 0;
                _networkScanner.ProgressChanged -= ProgressChanged;
                _networkScanner.NetworkDeviceFound -= NetworkDeviceFound;
            }
        }

        /// <summary>
        /// Async void event handler: exceptions from SendDevicesToAPI are caught there, so none
        /// reach the scanner.
        /// </summary>
        private async void NetworkDeviceFound(object sender, NetworkDeviceFoundEventArgs e)
        {
            var dispositivo = new DispositivoEscaneado(_scanId, e.IpAddress, e.MacAddress, e.HostName, 0, _mask, e.TTL);
            lock (_objLock)
            {
                _devicesList.Add(dispositivo);
            }
            // Sends whenever the count reaches a multiple of the batch size; a successful send
            // clears the list, so the count starts again from zero.
            if (_devicesList.Count % _devicesToSendToAPI == 0)
            {
                await SendDevicesToAPI();
            }
        }

        private async void ProgressChanged(object sender, NetworkScanProgressChangedEventArgs e)
        {
            _logger.LogInformation(Resources.MSG_NETWORK_SCAN_PROGRESS, e.Progress, e.EstimatedTime);
            // Skips repeats of the same percentage, so each step is reported once per scan.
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

        private async Task SendDevicesToAPI()
        {
            try
            {
                var devices = Enumerable.Empty<DispositivoEscaneadoDTO>();
                // The list is copied under the lock, so devices added while the request is in
                // flight are not enumerated during mapping.
                lock (_objLock)
                {
                    _logger.LogInformation(Resources.MSG_SENDING_DEVICES_TO_API, _devicesList.Count);
                    devices = _mapper.Map<IEnumerable<DispositivoEscaneadoDTO>>(_devicesList.ToList());
                }
                await _scannerAPI.CreateScannedDevicesAsync(devices);
                lock (_objLock)
                {
                    // Clearing after the send also drops devices that arrived during the request;
                    // a failed send leaves the list intact for the next attempt.
                    _devicesList.Clear();
                }
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_SEND_NETWORK_DEVICES_TO_API);
            }
        }

        /// <summary>
        /// Cancels the shared token source, which is created once, so later scans start with an
        /// already cancelled token.
        /// </summary>
        public void Cancel()
        {
            _lastProgressNotified = 0;
            _tokenSource.Cancel();
        }
    }
}
