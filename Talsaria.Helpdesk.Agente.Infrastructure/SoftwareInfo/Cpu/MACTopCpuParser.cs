using System.Globalization;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.CPU;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.Cpu;

public class MACTopCpuParser : IMACTopCpuParser
{
    private readonly IProcessHelper _processHelper;

    public MACTopCpuParser(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));

        _processHelper = processHelper;
    }

    public IEnumerable<MACTopCpu> ParseData()
    {
        var macTopCpus = new List<MACTopCpu>();

        /*
         Ordem
         PID COMMAND      %CPU
        */
        /*
         top -l 1
        PID    COMMAND      %CPU TIME     #TH    #WQ  #PORT MEM    PURG   CMPRS  PGRP
        657    Talsaria.Helpdesk      25,5 08:21.90 23/2   6    125+ 53M+   0B     37M+   657
        582    rtcreportingd 0,0  00:00.00 2      1    48   244K   0B     0B     582
        776    AssistiveContect 0,0 00:00.46 7     3    426- 1416K- 0B     0B     776
        674    PlugInLibrar 0,0   00:09.56 23     2    279  8576K  0B     0B     674
        664    mdworker_responising 0,0 00:01.16 10     1 95   14M+   0B     9504K+ 664
        6098   identityservicesd 0,1 00:59.59 5      1    364+ 5840K+ 0B     0B     6098
        5975   AirDisplayAgent 0,1 00:05.37  7      1    414  4864K+ 0B     48K    3598
        */

        _processHelper.LaunchProcess("top", "-R -F -l 2 -stats pid,command,cpu", -1, out var output, out var error, out var exitCode);
        
        // "-l 2" prints two samples; the first PID header is skipped and reading starts at the
        // second, because the first sample's %CPU has no earlier sample to compare against.
        var stringOutput = output.Split('\n', StringSplitOptions.None)
            .SkipWhile(x => !x.StartsWith("PID"))
            .Skip(1)
            .SkipWhile(x => !x.StartsWith("PID"))
            .Where(x => !string.IsNullOrEmpty(x));
        
        // Columns are located by header position, so every row is assumed to align with the header
        // text; a row shorter than the %CPU position throws.
        var header = stringOutput.ElementAt(0);

        var nameIndex = header.IndexOf("COMMAND");
        var cpuIndex = header.IndexOf("%CPU");

        foreach (var line in stringOutput.Skip(1))
        {
            var topPid = GetTopPid(line.Split(' ', StringSplitOptions.None)[0]);
            // Invariant culture reads "25.5" as 25.5; a comma decimal such as "25,5" is changed
            // to "25.5" before parsing.
            var topCpu = Convert.ToDouble(line.Substring(cpuIndex).Split(' ', StringSplitOptions.None)[0].Replace(',', '.'), CultureInfo.InvariantCulture);
            var topName = line.Substring(nameIndex, cpuIndex - nameIndex).Trim();

            macTopCpus.Add(new MACTopCpu(topPid, topName, topCpu));
        }
        return macTopCpus;
    }

    private int GetTopPid(string pid)
    {
        // Keeps only digits, so a pid with a marker such as "657*" becomes 657; a token with no
        // digits throws on the empty string.
        return Convert.ToInt32(new string(pid.Where(x => char.IsDigit(x)).ToArray()));
    }
}
