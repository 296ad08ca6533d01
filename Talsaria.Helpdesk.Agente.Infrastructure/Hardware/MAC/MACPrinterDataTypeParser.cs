/*
 * Lists printers by running system_profiler's printers report and turning its text into one record
 * per printer, each with a name and a status. GetPrinters reads the trimmed lines as a small state
 * machine. A colon-ending heading opens a printer, a Status line fills it in, and the second blank
 * line closes it.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC;

[SupportedOSPlatform("MacOS")]
public class MACPrinterDataTypeParser : IMACPrinterDataTypeParser
{
    #region Private Fields

    private const int TOTAL_HEADERS = 2;
    private const int EXPECTED_BLANK_LINES_ON_NEW_PRINTER = 2;

    private readonly IProcessHelper _processHelper;

    #endregion Private Fields

    #region Public Constructors

    public MACPrinterDataTypeParser(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper);

        _processHelper = processHelper;
    }

    #endregion Public Constructors

    #region Public Methods

    public IEnumerable<MACPrinterDataType> GetPrinters()
    {
        List<MACPrinterDataType> printers = new List<MACPrinterDataType>();

        // LANG=C keeps the report's labels untranslated so the English Status prefix matches. The
        // stderr text and the exit code are discarded.
        _processHelper.LaunchProcess("system_profiler", "SPPrintersDataType", -1, out string output, out _, out _, new Dictionary<string, string> { { "LANG", "C" } });

        var splittedLines = output.Split('\n')
            .Skip(TOTAL_HEADERS)
            .Select(x => x.Trim());

        int blankLines = 0;
        bool startedParsing = false;

        MACPrinterDataType? printer = null;
        foreach (string s in splittedLines)
        {
            // Only a colon-ending line read while no printer is open becomes a name, so
            // colon-ending sub-headings inside a printer's block are ignored. Every colon is
            // removed, so "Office Laser:" becomes "Office Laser".
            if (!startedParsing && s.EndsWith(":"))
            {
                startedParsing = true;
                printer = new MACPrinterDataType();
                printer.PrinterName = s.Replace(":", string.Empty);
            }

            if (printer is not null)
            {
                // Non-blank lines do not reset the count, so the second blank line after a heading
                // closes that printer even if the two blanks are not adjacent. A printer is added
                // to the result only once that second blank line is read.
                if (string.IsNullOrEmpty(s))
                {
                    blankLines++;
                    if (blankLines == EXPECTED_BLANK_LINES_ON_NEW_PRINTER)
                    {
                        startedParsing = false;
                        printers.Add(printer);
                        blankLines = 0;
                    }
                }
                else if (s.StartsWith("Status:"))
                {
                    printer.PrinterStatus = s.Replace("Status:", string.Empty).Trim();
                }
            }
        }

        return printers;
    }

    #endregion Public Methods
}
