using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware.MAC;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.InstalledSoftware.MAC;

/// <summary>
/// Parse applications that are installed on the system.
/// </summary>
/// <example>
/// system_profiler SPApplicationsDataType
/// </example>
/// <remarks>
/// Example of the system_profiler SPApplicationsDataType output:
/// Applications:
/// 
///     explorer4.app:
/// 
///       Version: 4.2
///       Obtained from: Identified Developer
///       Last Modified: 16/10/2018, 13:09
///       Kind: Intel
///       Location: /Applications/explorer4.app
/// </remarks>
public class MACApplicationDataTypeParser : IMACApplicationDataTypeParser
{
    /// <summary>
    /// Only lines indented by exactly four spaces open a new application entry; deeper lines are
    /// that entry's fields.
    /// </summary>
    private const int NEW_DISPLAY_SPACE_COUNT = 4;
    private const int TOTAL_HEADER_LINES = 2;

    private readonly IProcessHelper _processHelper;
    /// <summary>
    /// Maps a field label, as it appears before the first colon, to the setter for that field;
    /// labels not listed here are ignored.
    /// </summary>
    private readonly Dictionary<string, Action<string, MACApplicationDataType>> _actionsDictionary;

    public MACApplicationDataTypeParser(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));

        _processHelper = processHelper;
        _actionsDictionary = new Dictionary<string, Action<string, MACApplicationDataType>>();

        SetActions();
    }

    private void SetActions()
    {
        _actionsDictionary["Version"] = (string line, MACApplicationDataType x) => x.Version = line;
        _actionsDictionary["Obtained from"] = (string line, MACApplicationDataType x) => x.ObtainedFrom = line;
        // DateTime.TryParse uses the current culture, so a date whose layout does not fit it is
        // left unset.
        _actionsDictionary["Last Modified"] = (string line, MACApplicationDataType x) =>
        {
            if (DateTime.TryParse(line, out DateTime lastModified))
            {
                x.LastModified = lastModified;
            }
        };
        _actionsDictionary["Kind"] = (string line, MACApplicationDataType x) => x.Kind = line;
        _actionsDictionary["Location"] = (string line, MACApplicationDataType x) => x.Location = line;
        _actionsDictionary["Signed by"] = (string line, MACApplicationDataType x) => x.SignedBy = line;
    }

    /*
        Applications:
        
            Activity Monitor.app:
        
              Version: 10.13
              Kind: Intel
              Location: /Applications/Utilities/Activity Monitor.app
              Relative Path: /System/Applications/Utilities/Activity Monitor.app
        
            AirPort:

              Version: 4.2
              Kind: Intel
              Location: /Applications/Utilities/AirPort Utility.app 
              Relative Path: /System/Applications/Utilities/AirPort Utility.app 

            AirScan:

              Version: 1.0
              Kind: Intel
              Location: /System/Library/Frameworks/ImageCaptureCore.framework/
              Versions/A/PlugIns/AirScan.appex 
              Relative Path: /System/Library/Frameworks/ImageCaptureCore.framework

      */
    public IEnumerable<MACApplicationDataType> GetApplications()
    {
        List<MACApplicationDataType> result = new();
        // LANG=C keeps the labels in English, so they match the dictionary keys.
        this._processHelper.LaunchProcess(path: "system_profiler", args: "SPApplicationsDataType", timeout: -1, out string stdOut, out _, out _, environmentVariables: new Dictionary<string, string> { { "LANG", "C" } });

        // Skips the "Applications:" heading and the blank line after it.
        IEnumerable<string> outputLines = stdOut.Split('\n').Skip(count: TOTAL_HEADER_LINES);

        MACApplicationDataType? currentMACApp = null;

        foreach (string _line in outputLines)
        {
            string line = _line.Trim();
            // Counted on the untrimmed line, because indentation is what tells an entry name from
            // its fields.
            int leadingWhitespaceCount = _line.TakeWhile(c => c == ' ').Count();

            // Padrão na saída da chamada `system_profiler SPApplicationsDataType`:
            //      |4 espaços| NomeAplicativo:
            if (leadingWhitespaceCount == NEW_DISPLAY_SPACE_COUNT)
            {
                currentMACApp = new MACApplicationDataType();
                currentMACApp.Name = _line.TrimEnd(':').TrimStart();
                result.Add(currentMACApp);
                // Essa é a coluna com o nome da aplicação, 
                // as próximas informações da aplicação referem-se à essa aplicação
            }
            else if (currentMACApp is not null && line.Contains(":") && !line.EndsWith(":"))
            {
                // Empty pieces are dropped, so "Location: /a:b" gives "Location", " /a", "b", and
                // the tail is rejoined with ':' below; a doubled colon in a value comes back as
                // one.
                string[] dataValue = line.Split(':', StringSplitOptions.RemoveEmptyEntries);

                if (dataValue.Length >= 2)
                {
                    string dataHead = dataValue[0];
                    string value = String.Join(':', dataValue.Skip(1)).Trim();

                    if (_actionsDictionary.ContainsKey(dataHead))
                    {
                        _actionsDictionary[dataHead]?.Invoke(value, currentMACApp);
                    }
                }
            }

        }

        return result;
    }

}
