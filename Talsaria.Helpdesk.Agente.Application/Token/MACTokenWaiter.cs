/*
 * Waits on macOS for a token and an identifier pushed through a data-changed notifier. The
 * constructor subscribes to the notifier, and each event stores the latest values. The first event
 * that carries both values non-empty releases the semaphore that WaitTokenAsync awaits. Dispose
 * removes the subscription.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.RegistryData;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    [SupportedOSPlatform("MacOS")]
    public class MACTokenWaiter : ITokenWaiter, IDisposable
    {
        private readonly IConfiguracaoService _configuracaoService;
        private readonly IRegistryDataChangedNotifier _registryDataChanged;
        private string _currentToken;
        private string _currentIdentifier;
        /// <summary>
        /// Stays true after the first release, so later events still update the fields but never
        /// release again.
        /// </summary>
        private bool _tokenAlreadySet;
        /// <summary>
        /// Starts at 0, so WaitTokenAsync blocks until an event releases it; that single release
        /// satisfies only one wait.
        /// </summary>
        private SemaphoreSlim _semaphore = new SemaphoreSlim(0, 1);

        public MACTokenWaiter(IConfiguracaoService configuracaoService, IRegistryDataChangedNotifier registryDataChanged)
        {
            ArgumentNullException.ThrowIfNull(configuracaoService, nameof(configuracaoService));
            ArgumentNullException.ThrowIfNull(registryDataChanged, nameof(registryDataChanged));
            _configuracaoService = configuracaoService;
            _registryDataChanged = registryDataChanged;
            _registryDataChanged.DataChanged += RegistryDataChanged;
        }

        private void RegistryDataChanged(object? sender, RegistryDataEventArgs e)
        {
            _currentIdentifier = e.Identifier;
            _currentToken = e.Token;

            if(!string.IsNullOrEmpty(_currentToken) && !string.IsNullOrEmpty(_currentIdentifier) && !_tokenAlreadySet)
            {
                _tokenAlreadySet = true;
                _semaphore.Release();
            }
        }

        public async Task<bool> ShouldWaitTokenAsync()
        {
            var config = await _configuracaoService.GetAsync();
            // A wait is needed when no configuration is returned, or when either the token or the
            // identifier is missing.
            return config?.Token == null || config?.Identificador == null;
        }

        public async Task<TokenInstallationDTO> WaitTokenAsync(CancellationToken cancellationToken)
        {
            await _semaphore.WaitAsync(cancellationToken);

            return new TokenInstallationDTO
            {
                Identifier = _currentIdentifier,
                Token = _currentToken
            };
        }

        public void Dispose()
        {
            _registryDataChanged.DataChanged -= RegistryDataChanged;
        }
    }
}
