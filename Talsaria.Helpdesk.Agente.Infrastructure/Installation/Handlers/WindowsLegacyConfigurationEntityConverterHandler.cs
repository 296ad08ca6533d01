/*
 * Migrates settings from a legacy installation into the current configuration store and the
 * Windows registry. ConvertData reads the legacy configuration through the given service. When
 * that configuration exists, the token and identifier are logged, saved through the configuration
 * service and mirrored as registry string values. Then the saved USB and drive lock states and the
 * remote-tool install flags are copied. A null legacy configuration leads to no writes.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Installation;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces.Legacy;
using Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Win32;
using System;
using System.Runtime.Versioning;
using System.Threading.Tasks;


namespace Talsaria.Helpdesk.Agente.Infrastructure.Installation.Handlers
{
    [SupportedOSPlatform("Windows")]
    public class WindowsLegacyConfigurationEntityConverterHandler : IEntityConverterHandler
    {
        /// <summary>
        /// Subkey under which the token and identifier are stored as string values named "token"
        /// and "identifier".
        /// </summary>
        private const string REGISTRY_KEY = @"Software\Talsaria\Talsaria.Helpdesk.Agente.Service";

        private readonly IConfiguracaoService _configuracaoService;
        private readonly IWindowsRegistry _windowsRegistry;
        private readonly ILogger<WindowsLegacyConfigurationEntityConverterHandler> _logger;

        public WindowsLegacyConfigurationEntityConverterHandler(IConfiguracaoService configuracaoService, IWindowsRegistry windowsRegistry, ILogger<WindowsLegacyConfigurationEntityConverterHandler> logger)
        {
            ArgumentNullException.ThrowIfNull(configuracaoService);
            ArgumentNullException.ThrowIfNull(windowsRegistry);
            ArgumentNullException.ThrowIfNull(logger);
            _configuracaoService = configuracaoService;
            _windowsRegistry = windowsRegistry;
            _logger = logger;
        }

        public async Task ConvertData(ITalsariaLegacyService talsariaService)
        {
            await CopyDataFromConfiguration(talsariaService);
        }

        private async Task CopyDataFromConfiguration(ITalsariaLegacyService talsariaService)
        {
            Configuracao configuracao = await talsariaService.GetConfiguracaoAsync();

            if(configuracao != null)
            {
                _logger.LogInformation(Resources.MSG_TOKEN_IDENTIFIER_EXISTING_INSTALLATION, configuracao.Token, configuracao.Identificador);
                WriteToken(configuracao.Token);
                WriteIdentifier(configuracao.Identificador);
            }

            // Runs even when the configuration is null, because CopyMachineState does its own null
            // check and returns without writing.
            await CopyMachineState(configuracao);
        }

        private async Task CopyMachineState(Configuracao configuracao)
        {
            if (configuracao == null)
                return;

            // A missing legacy state defaults to Liberado. A present value is cast straight to the
            // enum, so legacy numbers must match the enum's numeric values.
            await _configuracaoService.UpdateLastUSBStateAsync(configuracao.EstadoBloqueioUsbAntesInstalacao.HasValue ? (TipoBloqueioMidiaRemovivel)configuracao.EstadoBloqueioUsbAntesInstalacao.Value : TipoBloqueioMidiaRemovivel.Liberado);
            await _configuracaoService.UpdateLastDriveStateAsync(configuracao.EstadoBloqueioDriveAntesInstalacao.HasValue ? (TipoBloqueioMidiaRemovivel)configuracao.EstadoBloqueioDriveAntesInstalacao.Value : TipoBloqueioMidiaRemovivel.Liberado);
            // A nullable number becomes a flag: any positive value gives true, so 2 gives true,
            // while null, 0 or a negative value gives false.
            await _configuracaoService.UpdateGetscreenStatusAsync(configuracao.GetscreenInstalado.HasValue ? (configuracao.GetscreenInstalado.Value > 0 ? true : false) : false);
            await _configuracaoService.UpdateVncStatusAsync(configuracao.VncInstalado.HasValue ? (configuracao.VncInstalado.Value > 0 ? true : false) : false);
        }

        private void WriteToken(string token)
        {
            // Blocks until the configuration update finishes, so the registry write happens only
            // afterwards. If the update throws, the registry is left unchanged.
            _configuracaoService.UpdateTokenAsync(token).GetAwaiter().GetResult();
            _windowsRegistry.Write(REGISTRY_KEY, "token", token, RegistryValueKind.String);
        }

        private void WriteIdentifier(string identifier)
        {
            _configuracaoService.UpdateIdentifierAsync(identifier).GetAwaiter().GetResult();
            _windowsRegistry.Write(REGISTRY_KEY, "identifier", identifier, RegistryValueKind.String);
        }
    }
}
