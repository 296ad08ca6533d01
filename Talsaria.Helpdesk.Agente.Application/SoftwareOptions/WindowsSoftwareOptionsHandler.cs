/*
 * Resolves the token and identifier on Windows from the -t/--token and -i/--identifier options,
 * falling back to values under the agent's registry key, and stores them in the configuration.
 * When no token is stored yet, it first records a snapshot of machine state: whether VNC and
 * Getscreen are present, plus the current USB and drive states. Option values take precedence over
 * registry values, and the method always returns 0.
 */
using Fclp;
using Microsoft.Win32;
using Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareOptions
{
    [SupportedOSPlatform("Windows")]
    public class WindowsSoftwareOptionsHandler : ISoftwareOptionsHandler
    {
        private readonly IConfiguracaoService _configuracaoService;
        private readonly IWindowsMachineState _windowsMachineState;
        private readonly IWindowsRegistry _windowsRegistry;
        private readonly IFluentCommandLineParser _fluentCommandLineParser;

        private const string REGISTRY_PATH = @"Software\Talsaria\Talsaria.Helpdesk.Agente.Service";

        public WindowsSoftwareOptionsHandler(IConfiguracaoService service, IFluentCommandLineParser fluentCommandLineParser,
            IWindowsRegistry windowsRegistry, IWindowsMachineState windowsMachineState)
        {
            ArgumentNullException.ThrowIfNull(service);
            ArgumentNullException.ThrowIfNull(fluentCommandLineParser);
            ArgumentNullException.ThrowIfNull(windowsRegistry);
            ArgumentNullException.ThrowIfNull(windowsMachineState);

            _configuracaoService = service;
            _fluentCommandLineParser = fluentCommandLineParser;
            _windowsRegistry = windowsRegistry;
            _windowsMachineState = windowsMachineState;
        }

        public async Task<int> HandleOptionsAsync(string[] args)
        {
            var exitCode = 0;

            string token = null, identifier = null;

            // Both callbacks assign captured locals, so the values exist only after Parse runs.
            _fluentCommandLineParser.Setup<string>('t', "token").Callback(value => token = value);
            _fluentCommandLineParser.Setup<string>('i', "identifier").Callback(value => identifier = value);

            _fluentCommandLineParser.Parse(args);

            // An option given as an empty string is treated like a missing one and falls back to
            // the registry.
            if (string.IsNullOrEmpty(token))
            {
                token = _windowsRegistry.GetValue<string>(REGISTRY_PATH, "token");
            }

            if (string.IsNullOrEmpty(identifier))
            {
                identifier = _windowsRegistry.GetValue<string>(REGISTRY_PATH, "identifier");
            }

            var configuracao = await _configuracaoService.GetAsync();

            var currentToken = configuracao?.Token;

            // Checked before the token update below, so the snapshot is taken whenever the
            // configuration held no token beforehand, even if this call is about to store one.
            if (currentToken is null)
            {
                await _configuracaoService.UpdateVncStatusAsync(await _windowsMachineState.IsVNCInstalledAsync());
                await _configuracaoService.UpdateGetscreenStatusAsync(await _windowsMachineState.IsGetscreenInstalledAsync());
                await _configuracaoService.UpdateLastUSBStateAsync(_windowsMachineState.GetUSBState());
                await _configuracaoService.UpdateLastDriveStateAsync(_windowsMachineState.GetDriveState());
            }

            // Example: arguments -t abc with a registry identifier X store token abc and
            // identifier X; with neither source present, nothing is written.
            if (!string.IsNullOrEmpty(token))
            {
                await _configuracaoService.UpdateTokenAsync(token);
            }

            if (!string.IsNullOrEmpty(identifier))
            {
                await _configuracaoService.UpdateIdentifierAsync(identifier);
            }

            return exitCode;
        }
    }
}
