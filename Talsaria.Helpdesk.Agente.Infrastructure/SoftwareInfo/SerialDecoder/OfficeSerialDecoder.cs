using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.SerialDecoder;
using System;
using System.IO.Abstractions;
using System.Linq;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.SerialDecoder;

/// <summary>
/// Office keeps only the last five letters of a volume or subscription key where it can be read, and
/// its licensing script reports them: cscript OSPP.VBS /dstatus, run from the Office folder the
/// program's configuration names.
/// </summary>
[SupportedOSPlatform("Windows")]
public class OfficeSerialDecoder : IOfficeSerialDecoder
{
    private const string OSPP_SCRIPT = "OSPP.VBS";
    private const int TIMEOUT = 60000;
    private static readonly Regex PartialKeyRegex = new Regex(@"Last 5 characters of installed product key:\s*(\S{5})");

    private readonly ISerialConfigFile _serialConfigFile;
    private readonly IProcessHelper _processHelper;
    private readonly IFileSystem _fileSystem;

    public OfficeSerialDecoder(ISerialConfigFile serialConfigFile, IProcessHelper processHelper, IFileSystem fileSystem)
    {
        ArgumentNullException.ThrowIfNull(serialConfigFile, nameof(serialConfigFile));
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));

        _serialConfigFile = serialConfigFile;
        _processHelper = processHelper;
        _fileSystem = fileSystem;
    }

    /// <summary>
    /// Null when no configuration with an Office folder applies to the software, the script is not
    /// there or it reports no key. With several licences the first one reported is given.
    /// </summary>
    public ValueTask<string> GetPartialKeyAsync(string softwareName)
    {
        var configuration = _serialConfigFile.GetSerialConfigurations()
                                             .FirstOrDefault(x => !string.IsNullOrEmpty(x.DiretorioOffice) &&
                                                                  !string.IsNullOrEmpty(x.NomePrograma) &&
                                                                  (softwareName?.Contains(x.NomePrograma, StringComparison.OrdinalIgnoreCase) ?? false) &&
                                                                  (string.IsNullOrEmpty(x.Versao) || softwareName.Contains(x.Versao, StringComparison.OrdinalIgnoreCase)));
        if (configuration is null)
        {
            return ValueTask.FromResult<string>(null);
        }

        var script = _fileSystem.Path.Combine(configuration.DiretorioOffice, OSPP_SCRIPT);
        if (!_fileSystem.File.Exists(script))
        {
            return ValueTask.FromResult<string>(null);
        }

        _processHelper.LaunchProcess("cscript", $"//NoLogo \"{script}\" /dstatus", TIMEOUT, out var output, out _, out _);

        var match = PartialKeyRegex.Match(output ?? string.Empty);
        return ValueTask.FromResult(match.Success ? match.Groups[1].Value : null);
    }
}
