/*
 * Turns smartctl attribute rows for one disk into a SmartAttributes map keyed by attribute id. The
 * device name gets a /dev/ prefix before parsing. Rows are merged, so a repeated id updates the
 * same entry and the last row's values win. A null result means there were no rows or a failure
 * occurred, and a failure is logged.
 */
using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

[SupportedOSPlatform("MacOS")]
public class MACSmartctlDataCollector : IMACSmartctlDataCollector
{
    private readonly IMACSmartctlDataParser _macSmartctlDataParser;
    private readonly ILogger<MACSmartctlDataCollector> _logger;

    public MACSmartctlDataCollector(IMACSmartctlDataParser macSmartctlDataParser,
                                    ILogger<MACSmartctlDataCollector> logger)
    {
        ArgumentNullException.ThrowIfNull(macSmartctlDataParser, nameof(macSmartctlDataParser));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _macSmartctlDataParser = macSmartctlDataParser;
        _logger = logger;
    }

    public SmartAttributes GetSmartData(string device)
    {
        try
        {
            // Callers pass the bare device name, so disk0 becomes /dev/disk0.
            var macSmartctlDataList = _macSmartctlDataParser.GetSMARTData("/dev/" + device);

            if (macSmartctlDataList.Count() > 0)
            {
                var smartAttributes = new SmartAttributes();

                foreach (var macSmartctlData in macSmartctlDataList)
                {
                    // The attribute name is set only when an id is first seen; later rows with
                    // that id keep the first name.
                    if (!smartAttributes.Attributes.ContainsKey(macSmartctlData.Id))
                    {
                        smartAttributes.Attributes[macSmartctlData.Id] = new Smart(macSmartctlData.AttributeName);
                    }

                    smartAttributes.Attributes[macSmartctlData.Id].Current = macSmartctlData.Value;
                    smartAttributes.Attributes[macSmartctlData.Id].Worst = macSmartctlData.Worst;
                    smartAttributes.Attributes[macSmartctlData.Id].Threshold = macSmartctlData.Threshold;
                    smartAttributes.Attributes[macSmartctlData.Id].Data = ExtractSmartDataRawValue(macSmartctlData.RawValue);
                    // Any WhenFailed value other than '-' marks the attribute as not OK.
                    smartAttributes.Attributes[macSmartctlData.Id].IsOK = macSmartctlData.WhenFailed.Equals("-");
                }

                return smartAttributes;
            }
        }
        catch (Exception ex)
        {
            // Any exception from the parser or the mapping is logged here and ends in a null
            // return.
            _logger.LogError(ex, Resources.MSG_SMARTCTL_NOT_FOUND);
        }

        // This line is reached when the parser returns no rows or when an exception was caught.
        return null;
    }

    /// <summary>
    /// Keeps only the first space-separated token, so '35 (Min/Max 20/45)' gives 35. Text that does
    /// not parse as an int, such as '0x0A', gives 0.
    /// </summary>
    private int ExtractSmartDataRawValue(string rawValue)
    {
        var values = rawValue.Split(' ');

        if (values.Length > 1)
        {
            rawValue = values[0];
        }

        int.TryParse(rawValue, out var parsedValue);

        return parsedValue;
    }
}
