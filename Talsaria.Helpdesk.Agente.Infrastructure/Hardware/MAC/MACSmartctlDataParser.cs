/*
 * Reads one disk's SMART attribute table by running smartctl. GetSMARTData skips everything up to
 * and including the ID# column header, then maps each row's columns by position into a
 * MACSmartctlData record.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC;

public class MACSmartctlDataParser : IMACSmartctlDataParser
{
    #region Private Fields

    private const int REQUIRED_FIELDS_SIZE = 10;
    private readonly IProcessHelper _processHelper;

    #endregion Private Fields

    #region Public Constructors

    public MACSmartctlDataParser(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper);

        _processHelper = processHelper;
    }

    #endregion Public Constructors

    #region Public Methods

    public IEnumerable<MACSmartctlData> GetSMARTData(string device)
    {
        List<MACSmartctlData> smartctls = new List<MACSmartctlData>();
        // Only standard output is parsed, and the error text and exit code are not inspected. If
        // no line starts with ID#, SkipWhile consumes every line and the list comes back empty.
        _processHelper.LaunchProcess("smartctl", $"--attributes {device}", -1, out string output, out string error, out int exitCode);

        var splittedLines = output.Split('\n')
            .Select(x => x.Trim())
            .SkipWhile(x => !x.StartsWith("ID#"))
            .Skip(1);

        foreach (string s in splittedLines)
        {
            String[] attributes = s.Split(" ", StringSplitOptions.RemoveEmptyEntries);
            // Rows with fewer than ten tokens, such as blank lines, are skipped. A row with ten or
            // more tokens whose numeric columns do not parse makes Convert throw a
            // FormatException.
            if (attributes.Length >= REQUIRED_FIELDS_SIZE)
            {
                // The flag column is hex, so "0x0022" parses to 34. Everything from the tenth
                // token on is rejoined with spaces, so a raw value like "36 (Min/Max 20/45)"
                // survives the split.
                var smartctl = new MACSmartctlData
                {
                    Id = Convert.ToInt32(attributes[0]),
                    AttributeName = attributes[1].Replace("_", " "),
                    Flag = Convert.ToUInt16(attributes[2], 16),
                    Value = Convert.ToInt32(attributes[3]),
                    Worst = Convert.ToInt32(attributes[4]),
                    Threshold = Convert.ToInt32(attributes[5]),
                    Type = attributes[6],
                    Updated = attributes[7],
                    WhenFailed = attributes[8],
                    RawValue = string.Join(" ", attributes.Skip(9))
                };

                smartctls.Add(smartctl);
            }
        }
        return smartctls;
    }

    #endregion Public Methods
}
