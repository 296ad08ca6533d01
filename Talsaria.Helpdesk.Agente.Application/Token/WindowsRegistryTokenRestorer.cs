/*
 * Copies the token and identifier from the configuration service back into the agent's registry
 * key on Windows when either registry value is missing or empty. Registry values are left alone
 * only when both are present; otherwise each non-empty configuration value is written.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Token;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    [SupportedOSPlatform("Windows")]
    public class WindowsRegistryTokenRestorer : IRegistryTokenRestorer
    {
        private const string REGISTRY_PATH = @"Software\Talsaria\Talsaria.Helpdesk.Agente.Service";

        private readonly IWindowsRegistry _windowsRegistry;
        private readonly IConfiguracaoService _configuracaoService;

        public WindowsRegistryTokenRestorer(IWindowsRegistry windowsRegistry, IConfiguracaoService configuracaoService)
        {
            ArgumentNullException.ThrowIfNull(windowsRegistry);
            ArgumentNullException.ThrowIfNull(configuracaoService);

            _windowsRegistry = windowsRegistry;
            _configuracaoService = configuracaoService;
        }

        public async Task RestoreToken()
        {
            var token = _windowsRegistry.GetValue<string>(REGISTRY_PATH, "token");
            var identifier = _windowsRegistry.GetValue<string>(REGISTRY_PATH, "identifier");

            // Example: the registry has a token but no identifier, so both configuration values
            // are written, replacing the registry token with the stored one.
            if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(identifier))
            {
                var configuracao = await _configuracaoService.GetAsync();

                // An empty configuration value is skipped, leaving the matching registry value as
                // it was.
                if (!string.IsNullOrEmpty(configuracao.Token))
                {
                    _windowsRegistry.Write(REGISTRY_PATH, "token", configuracao.Token);
                }

                if (!string.IsNullOrEmpty(configuracao.Identificador))
                {
                    _windowsRegistry.Write(REGISTRY_PATH, "identifier", configuracao.Identificador);
                }
            }
        }
    }
}
