/*
 * Runs a network scan through an injected scanner and forwards its findings to a remote API.
 * ExecuteScan returns early while the scanner is running; otherwise VerifyScan copies the
 * parameters into fields and PerformScan is started without being awaited. During the run, scanner
 * events append devices to a shared list that is flushed in batches, and report progress at
 * configured steps. After a successful run the remaining devices are sent, and
 * FinalizarEscaneamento is then called with the scan id. Cancel signals the current token and
 * replaces its source for the next scan.
 */
using Talsaria.Helpdesk.Dominio.Servico.ConexaoRede;
using Talsaria.Helpdesk.Infraestrutura.Log;
using Talsaria.Helpdesk.Infraestrutura.Sistema;
using Talsaria.Helpdesk.Model;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Talsaria.Helpdesk.Dominio.Rede
{
    public class NetworkScannerFacade : INetworkScannerFacade
    {
        /// <summary>
        /// Returned by VerifyScan when the id is missing or zero, or when reading the parameters
        /// throws; ExecuteScan then skips the run.
        /// </summary>
        private const int NO_SCAN = 0;
        private const int DEFAULT_DEVICES_TO_SEND_TO_API = 10;
        private const int DEFAULT_ICMP_TIMEOUT = 1000;
        private const int DEFAULT_NOTIFICATION_PROGRESS = 5;

        private readonly INetworkScanner _networkScanner;
        private readonly LoggerWrapper _log;

        /// <summary>
        /// Set by VerifyScan and read by the event handlers during the run.
        /// </summary>
        private int _scanId;
        private string _mask;

        private List<DispositivoEscaneado> _devicesList;
        private CancellationTokenSource _tokenSource;

        private int _devicesToSendToAPI;
        private int _progressToNotify;
        private int _lastProgressNotified;

        public NetworkScannerFacade(INetworkScanner networkScanner, LoggerWrapper log)
        {
            _networkScanner = networkScanner ?? throw new ArgumentNullException(nameof(networkScanner));
            _log = log ?? throw new ArgumentNullException(nameof(log));

            _devicesList = new List<DispositivoEscaneado>();
            _tokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Fills in defaults for null values and out-of-range sizes, so a batch size of 0 becomes
        /// 10 and a progress step of 150 becomes 5. Null parameters yield NO_SCAN, so no run
        /// starts.
        /// </summary>
        private int VerifyScan(NetworkScanParameters parameters)
        {
            try
            {
                _scanId = parameters?.escaneamento_id ?? NO_SCAN;
                _devicesToSendToAPI = parameters?.quantidade_dispositivos_por_requisicao ?? DEFAULT_DEVICES_TO_SEND_TO_API;

                if (_devicesToSendToAPI < 1)
                {
                    _devicesToSendToAPI = DEFAULT_DEVICES_TO_SEND_TO_API;
                }

                _progressToNotify = parameters?.progresso_notificacao ?? DEFAULT_NOTIFICATION_PROGRESS;

                if (_progressToNotify <= 0 || _progressToNotify > 100)
                {
                    _progressToNotify = DEFAULT_NOTIFICATION_PROGRESS;
                }

                int icmpTimeout = parameters?.icmp_timeout ?? DEFAULT_ICMP_TIMEOUT;
                _networkScanner.IcmpTimeout = TimeSpan.FromMilliseconds(icmpTimeout);

                _log.DebugFormat("Configuração do escaneamento: Id: {0}, Devices To Send: {1}, Progress To Notify: {2}, IcmpTimeout: {3} ms.", _scanId, _devicesToSendToAPI, _progressToNotify, icmpTimeout);
            }
            catch (Exception ex)
            {
                _scanId = NO_SCAN;
                _log.Error(ex, true);
            }

            return _scanId;
        }

        /// <summary>
        /// Because this method is async void, ExecuteScan returns at the first await, and failures
        /// are only logged here.
        /// </summary>
        private async void PerformScan(string ip)
        {
            try
            {
                _devicesList.Clear();
                _log.DebugFormat("Iniciando escaneamento no ip: {0}", ip);

                // Handlers are attached per run and detached in finally, so later runs do not
                // stack subscriptions.
                _networkScanner.ProgressChanged += ProgressChanged;
                _networkScanner.NetworkDeviceFound += NetworkDeviceFound;

                _mask = InterfaceRede.ObterMascara(ip);

                // Devices short of a full batch are sent only when Run returns true;
                // FinalizarEscaneamento is called either way unless an exception occurs.
                if (await _networkScanner.Run(ip, _mask, _tokenSource.Token))
                {
                    if (_devicesList.Count > 0)
                    {
                        SendDevicesToAPI();
                    }
                }

                new ScannerApi().FinalizarEscaneamento(_scanId);
            }
            catch (Exception ex)
            {
                _log.Error(ex, true);
            }
            finally
            {
                // Resetting this lets the next scan report a step that equals the last one
                // reported here.
                _lastProgressNotified = 0;
                _networkScanner.ProgressChanged -= ProgressChanged;
                _networkScanner.NetworkDeviceFound -= NetworkDeviceFound;
            }
        }

        /// <summary>
        /// Sends the whole list whenever its size reaches a multiple of the batch size. With a
        /// batch of 10, a successful send clears the list; after a failed send, the next attempt
        /// comes at 20.
        /// </summary>
        private void NetworkDeviceFound(object sender, NetworkDeviceFoundEventArgs e)
        {
            DispositivoEscaneado dispositivo = new DispositivoEscaneado()
            {
                escaneamento_id = _scanId,
                hostname = e.HostName,
                ip = e.IpAddress,
                macaddress = e.MacAddress,
                mascara = _mask,
                ttl = e.TTL, 
                tipo_dispositivo = 0
            };

            lock (_devicesList)
            {
                _devicesList.Add(dispositivo);

                if (_devicesList.Count % _devicesToSendToAPI == 0)
                {
                    SendDevicesToAPI();
                }
            }
        }

        private void ProgressChanged(object sender, NetworkScanProgressChangedEventArgs e)
        {
            _log.DebugFormat("Progresso do escaneamento de rede: {0}%. Tempo estimado: {1} ", e.Progress, e.EstimatedTime);

            // Only multiples of the step that differ from the last one sent are reported. With a
            // step of 5, repeated 10% events send once and 12% sends nothing.
            if ((e.Progress % _progressToNotify == 0) &&
                (e.Progress != _lastProgressNotified))
            {
                _lastProgressNotified = e.Progress;

                SendProgressToAPI(e.Progress, e.EstimatedTime);
            }
        }

        /// <summary>
        /// The list is cleared only after the API call returns, so on failure the devices stay and
        /// go out with a later batch.
        /// </summary>
        private void SendDevicesToAPI()
        {
            try
            {
                _log.DebugFormat("Enviando {0} dispositivos para API.", _devicesList.Count);
                new ScannerApi().CriarDispositivosEscaneados(_devicesList);
                _devicesList.Clear();
            }
            catch (Exception ex)
            {
                _log.Error(ex, true);
            }
        }

        /// <summary>
        /// Failures are logged and swallowed so the scan keeps running.
        /// </summary>
        private void SendProgressToAPI(int progress, TimeSpan estimatedTime)
        {
            try
            {
                _log.DebugFormat("Informando progresso para API: {0}%, ETA: {1}", progress, estimatedTime);
                new ScannerApi().InformarProgresso(_scanId, progress, estimatedTime);
            }
            catch (Exception ex)
            {
                _log.Error(ex, true);
            }
        }

        public void ExecuteScan(string ip, NetworkScanParameters parameters)
        {
            // A second request while a scan runs is ignored before its settings are read.
            if (_networkScanner.IsRunning)
            {
                _log.Debug("O Escaneamento de rede já está em execução...");
                return;
            }

            if (VerifyScan(parameters) != NO_SCAN)
            {
                PerformScan(ip);
            }
        }

        public void Cancel()
        {
            // Clearing this lets the next scan send its first progress step even if it matches the
            // last one sent.
            _lastProgressNotified = 0;
            // A new token source replaces the cancelled one, so later scans receive a fresh token.
            _tokenSource.Cancel();
            _tokenSource = new CancellationTokenSource();
        }
    }
}
