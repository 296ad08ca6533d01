/*
 * Runs system_profiler for the install history and parses its text output into one record per
 * install. The output is read line by line: a heading line names an entry, and the Version, Source
 * and Install Date lines that follow fill fields that are shared across the loop. When the next
 * heading arrives, and once more after the last line, TryAddToList turns the collected fields into
 * a record and clears version and source.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware.MAC;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Globalization;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.InstalledSoftware.MAC;

/// <summary>
/// Parse updates that are installed on the system.
/// </summary>
/// <example>
/// system_profiler SPInstallHistoryDataType
/// </example>
[SupportedOSPlatform(nameof(Platform.MacOS))]
public class MACInstallHistoryDataTypeParser : IMACInstallHistoryDataTypeParser
{
    /// <summary>
    /// The section title and the blank line after it are dropped before parsing starts.
    /// </summary>
    private const int TOTAL_HEADER_LINES = 2;

    private readonly IProcessHelper _processHelper;

    public MACInstallHistoryDataTypeParser(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));

        this._processHelper = processHelper;
    }

    /*
    InstallHistory:

        macOS 13.5.2:
        
          Version: 13.5.2 (22G91)
          Source: Software Update
          Install Date: 26/09/23, 20:07
        
        macOS 13.6.2:

          Version: 13.6.2 (22G320)
          Source: Software Update
          Install Date: 20/10/23, 19:23

        APFS-1743.120.102.0.1:
        
          Version: 1743.120.102.0.1
          Source: Software Update
          Install Date: 20/10/23, 19:23
        
        iTunesX-3265.120.102.0.2:

          Version: 3265.120.102.0.2
          Source: Software Update
          Install Date: 20/10/23, 19:23

        iTunesXRuntimeSupport-3265.120.102.0.2:

          Version: 3265.120.102.0.2
          Source: Software Update
          Install Date: 20/10/23, 19:23
     */
    public IEnumerable<MACInstallHistoryDataType> ParseHistoryDataType()
    {
        CultureInfo cultureInfo = new CultureInfo(name: "en-US");
        List<MACInstallHistoryDataType> result = new List<MACInstallHistoryDataType>();

        // LANG=C keeps the labels in English, so the prefix checks below match.
        Dictionary<string, string> values = new Dictionary<string, string>() { { "LANG", "C" } };
        this._processHelper.LaunchProcess("system_profiler", "SPInstallHistoryDataType", -1, out string stdOut, out _, out _, environmentVariables: values);

        IEnumerable<string> outputLines = stdOut.Split('\n').Skip(count: TOTAL_HEADER_LINES).Select(x => x.Trim());

        // Version and source start empty, so the flush at the first heading adds nothing.
        string name = string.Empty, version = string.Empty, source = string.Empty;
        DateTime installDate = DateTime.Now;

        foreach (string line in outputLines)
        {
            // Headings end with a colon after trimming. Value lines such as "Install Date:
            // 20/10/23, 19:23" end with other text, so they do not match.
            if (line.EndsWith(':'))
            {
                // Adiciona a entrada anterior na lista de retorno (se existir)
                TryAddToList(result, name, ref version, ref source, ref installDate);

                // Removes the trailing colon, so "macOS 13.5.2:" becomes "macOS 13.5.2".
                name = line.Substring(0, line.Length - 1);
            }
            else if (line.StartsWith("Version: "))
            {
                version = line.Replace("Version: ", string.Empty).Trim();
            }
            else if (line.StartsWith("Source: "))
            {
                source = line.Replace("Source: ", string.Empty).Trim();
            }
            else if (line.StartsWith("Install Date: "))
            {
                // "26/09/23, 20:07" parses to 26 September 2023, 20:07. When the text does not fit
                // the pattern, installDate is set to DateTime.MinValue.
                DateTime.TryParseExact(line.Replace("Install Date: ", string.Empty).Trim(), "dd/MM/yy, HH:mm", provider: cultureInfo, DateTimeStyles.None, out installDate);
            }
        }

        // Adiciona a última atualização na lista
        TryAddToList(result, name, ref version, ref source, ref installDate);

        return result;
    }

    /// <summary>
    /// A record is added only when a version or a source was seen. Both are then cleared, so the
    /// next entry needs its own values.
    /// </summary>
    private void TryAddToList(List<MACInstallHistoryDataType> result, string name, ref string version, ref string source, ref DateTime installDate)
    {
        if (!string.IsNullOrEmpty(version) || !string.IsNullOrEmpty(source))
        {
            result.Add(new MACInstallHistoryDataType(name, version, source, installDate));
            version = null!;
            source = null!;
        }
    }

}
