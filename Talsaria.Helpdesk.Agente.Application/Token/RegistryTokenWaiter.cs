/*
 * Waits on Windows for a token and an identifier to appear through a registry monitor. The
 * constructor subscribes to the monitor's token and identifier events. WaitTokenAsync starts the
 * monitor, blocks on a semaphore until both values are non-empty, then stops the monitor and
 * returns them. ShouldWaitTokenAsync checks the stored configuration and reloads the registry once
 * before deciding.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Registry;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    [SupportedOSPlatform("Windows")]
    public class RegistryTokenWaiter : ITokenWaiter, IDisposable
    {
        private readonly ISoftwareConfigurationRegistryMonitor _softwareConfigurationRegistryMonitor;
        private readonly IConfiguracaoService _configuracaoService;
        private string _currentToken;
        private string _currentIdentifier;
        private bool _isRunning;
        /// <summary>
        /// Starts at 0 with a maximum of 1, so one release wakes the pending wait.
        /// </summary>
        private SemaphoreSlim _semaphore = new SemaphoreSlim(0, 1);

        public RegistryTokenWaiter(ISoftwareConfigurationRegistryMonitor softwareConfigurationRegistryMonitor, IConfiguracaoService configuracaoService)
        {
            if (softwareConfigurationRegistryMonitor is null) throw new ArgumentNullException(nameof(softwareConfigurationRegistryMonitor));
            if (configuracaoService is null) throw new ArgumentNullException(nameof(configuracaoService));
            _softwareConfigurationRegistryMonitor = softwareConfigurationRegistryMonitor;
            _configuracaoService = configuracaoService;
            _softwareConfigurationRegistryMonitor.TokenChanged += OnTokenChanged;
            _softwareConfigurationRegistryMonitor.IdentifierChanged += OnIdentifierChanged;
        }

        public async Task<bool> ShouldWaitTokenAsync()
        {
            var result = await IsTokenPending();

            // When something is pending, the registry is reloaded and the configuration is checked
            // again, so the answer reflects the state after the reload.
            if (result) 
            {
                _softwareConfigurationRegistryMonitor.TryReloadRegistry();
                result = await IsTokenPending();
            }

            return result;
        }

        private async Task<bool> IsTokenPending()
        {
            var config = await _configuracaoService.GetAsync();
            return config?.Token == null || config?.Identificador == null;
        }

        public async Task<TokenInstallationDTO> WaitTokenAsync(CancellationToken cancellationToken)
        {
            // Only one wait may run at a time; a second concurrent call throws instead of sharing
            // the semaphore.
            if(_isRunning)
            {
                throw new InvalidOperationException(Resources.MSG_ERROR_ANOTHER_CALL);
            }
            StartRegistryMonitor();

            await _semaphore.WaitAsync(cancellationToken);

            StopRegistryMonitor();

            return new TokenInstallationDTO
            {
                Identifier = _currentIdentifier,
                Token = _currentToken
            };
        }

        private void StartRegistryMonitor()
        {
            _isRunning = true;
            // IntPtr.Size is 4 in a 32-bit process, so the monitor is told whether the process
            // runs as 32-bit.
            _softwareConfigurationRegistryMonitor.Is32BitRegistry = IntPtr.Size == 4;
            _softwareConfigurationRegistryMonitor.Start();
        }

        private void StopRegistryMonitor()
        {
            // With the handlers detached, values arriving after the wait ends no longer change the
            // fields.
            _softwareConfigurationRegistryMonitor.TokenChanged -= OnTokenChanged;
            _softwareConfigurationRegistryMonitor.IdentifierChanged -= OnIdentifierChanged;
            _isRunning = false;
            _softwareConfigurationRegistryMonitor.Stop();
        }

        private void OnIdentifierChanged(string identifier)
        {
            _currentIdentifier = identifier;
            ReleaseSemaphoreWhenAllDataIsOk();
        }

        private void OnTokenChanged(string token)
        {
            _currentToken = token;
            ReleaseSemaphoreWhenAllDataIsOk();
        }

        /// <summary>
        /// Either handler may complete the pair. If the token arrives first, the identifier is
        /// still empty and nothing happens; when the identifier then arrives, both are set and the
        /// semaphore is released.
        /// </summary>
        private void ReleaseSemaphoreWhenAllDataIsOk()
        {
            if(!string.IsNullOrEmpty(_currentToken) && !string.IsNullOrEmpty(_currentIdentifier))
            {
                // The lock and the CurrentCount check stop two handlers that complete the pair at
                // the same time from both releasing, since a second Release at maximum count 1
                // throws SemaphoreFullException.
                lock (_semaphore)
                {
                    if (_semaphore.CurrentCount == 0)
                    {
                        _semaphore.Release();
                    }
                }

            }
        }

        public void Dispose()
        {
            StopRegistryMonitor();
        }
    }
}
