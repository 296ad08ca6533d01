using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.SerialDecoder;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Text.Json;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.SerialDecoder;

/// <summary>
/// Reads where each program keeps its product key from a JSON file in the agent's folder: a list of
/// objects with the ConfiguracaoChaveProduto fields, e.g.
/// {"NomePrograma": "Windows", "TipoCaminho": 64, "Caminho": "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion",
///  "NomeValor": "DigitalProductId", "TipoCodificacao": 1}.
/// </summary>
public class WindowsSerialConfigFile : ISerialConfigFile
{
    private const string FILE_NAME = "ConfiguracaoChaveProduto.json";

    private readonly ICurrentProcess _currentProcess;
    private readonly IFileSystem _fileSystem;
    private readonly ILogger<WindowsSerialConfigFile> _logger;

    public WindowsSerialConfigFile(ICurrentProcess currentProcess, IFileSystem fileSystem, ILogger<WindowsSerialConfigFile> logger)
    {
        ArgumentNullException.ThrowIfNull(currentProcess, nameof(currentProcess));
        ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _currentProcess = currentProcess;
        _fileSystem = fileSystem;
        _logger = logger;
    }

    /// <summary>
    /// Read on every call, so a changed file counts at once; without a readable file there is no
    /// configuration.
    /// </summary>
    public IEnumerable<ConfiguracaoChaveProduto> GetSerialConfigurations()
    {
        var path = _fileSystem.Path.Combine(_currentProcess.RootDirectory, FILE_NAME);

        if (!_fileSystem.File.Exists(path))
        {
            return Enumerable.Empty<ConfiguracaoChaveProduto>();
        }

        try
        {
            return JsonSerializer.Deserialize<List<ConfiguracaoChaveProduto>>(_fileSystem.File.ReadAllText(path))
                   ?? new List<ConfiguracaoChaveProduto>();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_READ_FILE_FAILURE, path);
            return Enumerable.Empty<ConfiguracaoChaveProduto>();
        }
    }
}
