/*
 * Runs sw_vers with LANG=C and splits each "Key: value" line at its first colon into a dictionary.
 * It returns the product name, product version and build version. The name is taken from the Setup
 * Assistant license text when the regex finds it there. Otherwise it falls back to sw_vers's
 * ProductName.
 */
using System.IO.Abstractions;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware.MAC;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.InstalledSoftware.MAC;

[SupportedOSPlatform("MacOS")]
public class MACSwVersParser : IMACSwVersParser
{
    private const string SOFTWARE_LICENSE_PATH = "/System/Library/CoreServices/Setup Assistant.app/Contents/Resources/en.lproj/OSXSoftwareLicense.rtf";
    /// <summary>
    /// The capture is greedy and `.` stops at newlines. It runs from after "FOR " to the last
    /// backslash on that line; for example, `...AGREEMENT FOR macOS Example\` gives "macOS
    /// Example".
    /// </summary>
    private const string REGEX_SOFTWARE_LICENSE = @"\\f0\\b SOFTWARE LICENSE AGREEMENT FOR (.*)\\";

    private readonly IProcessHelper _processHelper;
    private readonly IFileSystem _fileSystem;

    public MACSwVersParser(IProcessHelper processHelper,
                           IFileSystem fileSystem)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));

        _processHelper = processHelper;
        _fileSystem = fileSystem;
    }

    public MACSwVers ParseVersion()
    {
        var parameters = new Dictionary<string, string>()
        {
            {"LANG", "C"}
        };

        _processHelper.LaunchProcess("sw_vers", string.Empty, -1, out var output, out _, out _, parameters);

        // ProductName:    macOS
        // ProductVersion: 12.3.1
        // BuildVersion:   21E258
        var formattedWithColon = output.Split('\n', StringSplitOptions.RemoveEmptyEntries)
                                       .ToDictionary(x => x.Substring(0, x.IndexOf(':')),
                                                     x => x.Substring(x.IndexOf(':') + 1).Trim());

        // A missing ProductVersion or BuildVersion key throws KeyNotFoundException.
        var productVersion = formattedWithColon["ProductVersion"];
        var productName = GetOSCodeName();
        
        return new MACSwVers(string.IsNullOrEmpty(productName) ? formattedWithColon["ProductName"] : productName,
                             productVersion, 
                             formattedWithColon["BuildVersion"]);
    }

    private string GetOSCodeName()
    {
        var processedOutput = string.Empty;
        // When the license file is missing, or the pattern does not match, an empty string is
        // returned and the caller falls back.
        if (_fileSystem.File.Exists(SOFTWARE_LICENSE_PATH))
        {
            var fileContent = _fileSystem.File.ReadAllText(SOFTWARE_LICENSE_PATH);

            var regex = new Regex(REGEX_SOFTWARE_LICENSE);
            var match = regex.Match(fileContent);

            if (match.Success && match.Groups.Count > 1)
            {
                processedOutput = match.Groups[1].Value;
            }
        }

        return processedOutput;
    }
}
