using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.SerialDecoder;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.SerialDecoder;

/// <summary>
/// Reads a program's product key from the LocalMachine registry value its configuration names and
/// decodes it.
/// </summary>
[SupportedOSPlatform("Windows")]
public class WindowsSerialDecoder : IWindowsSerialDecoder
{
    private const int REGISTRY_32 = 32;
    private const int REGISTRY_64 = 64;

    private readonly ISerialConfigFile _serialConfigFile;
    private readonly IWindowsRegistry _windowsRegistry;
    private readonly IMicrosoftDigitalProductIdDecoder _microsoftDigitalProductIdDecoder;
    private readonly ILogger<WindowsSerialDecoder> _logger;

    public WindowsSerialDecoder(ISerialConfigFile serialConfigFile,
                                IWindowsRegistry windowsRegistry,
                                IMicrosoftDigitalProductIdDecoder microsoftDigitalProductIdDecoder,
                                ILogger<WindowsSerialDecoder> logger)
    {
        ArgumentNullException.ThrowIfNull(serialConfigFile, nameof(serialConfigFile));
        ArgumentNullException.ThrowIfNull(windowsRegistry, nameof(windowsRegistry));
        ArgumentNullException.ThrowIfNull(microsoftDigitalProductIdDecoder, nameof(microsoftDigitalProductIdDecoder));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _serialConfigFile = serialConfigFile;
        _windowsRegistry = windowsRegistry;
        _microsoftDigitalProductIdDecoder = microsoftDigitalProductIdDecoder;
        _logger = logger;
    }

    /// <summary>
    /// The first configuration whose program name (and version, when it has one) is part of the
    /// software name applies; TipoCaminho picks the 32- or 64-bit registry view. Null when none
    /// applies, the value is missing or it cannot be decoded.
    /// </summary>
    public ValueTask<string> GetProductKeyAsync(string softwareName)
    {
        var configuration = _serialConfigFile.GetSerialConfigurations()
                                             .FirstOrDefault(x => !string.IsNullOrEmpty(x.Caminho) &&
                                                                  !string.IsNullOrEmpty(x.NomePrograma) &&
                                                                  (softwareName?.Contains(x.NomePrograma, StringComparison.OrdinalIgnoreCase) ?? false) &&
                                                                  (string.IsNullOrEmpty(x.Versao) || softwareName.Contains(x.Versao, StringComparison.OrdinalIgnoreCase)));
        if (configuration is null)
        {
            return ValueTask.FromResult<string>(null);
        }

        try
        {
            var view = configuration.TipoCaminho switch
            {
                REGISTRY_32 => RegistryView.Registry32,
                REGISTRY_64 => RegistryView.Registry64,
                _ => RegistryView.Default
            };
            var value = _windowsRegistry.GetValue<object>(configuration.Caminho, configuration.NomeValor, view);

            return ValueTask.FromResult(value is null ? null : _microsoftDigitalProductIdDecoder.Decode(configuration.TipoCodificacao, value));
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_ERROR_OCURRED, softwareName);
            return ValueTask.FromResult<string>(null);
        }
    }
}
