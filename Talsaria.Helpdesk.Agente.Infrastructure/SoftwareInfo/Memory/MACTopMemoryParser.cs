using System.Globalization;
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Memory;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.Memory;

[SupportedOSPlatform("MacOS")]
public class MACTopMemoryParser : IMACTopMemoryParser
{
    private readonly IProcessHelper _processHelper;

    public MACTopMemoryParser(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));

        _processHelper = processHelper;
    }

    public IEnumerable<MACTopMemory> ParseData(int processCount)
    {
        var macTopMemories = new List<MACTopMemory>();

        /*
         top -l 1 -o mem -n 3 -stats pid,command,mem
        PID    COMMAND          MEM
        657    Talsaria.Helpdesk 53M+
        582    WindowServer     244K
        776    AssistiveContect 1416K-
        */

        _processHelper.LaunchProcess("top", $"-l 1 -o mem -n {processCount} -stats pid,command,mem", -1, out var output, out _, out _);

        var lines = output.Split('\n', StringSplitOptions.None)
            .SkipWhile(x => !x.StartsWith("PID"))
            .Where(x => !string.IsNullOrWhiteSpace(x))
            .ToList();

        if (lines.Count == 0)
        {
            return macTopMemories;
        }

        // Columns are located by header position, as the command may contain spaces.
        var header = lines[0];
        var nameIndex = header.IndexOf("COMMAND");
        var memIndex = header.IndexOf("MEM");

        foreach (var line in lines.Skip(1).Take(processCount))
        {
            var pid = Convert.ToInt32(new string(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)[0].Where(char.IsDigit).ToArray()));
            var name = line.Substring(nameIndex, memIndex - nameIndex).Trim();
            var memory = GetBytes(line.Substring(memIndex).Split(' ', StringSplitOptions.RemoveEmptyEntries)[0]);

            macTopMemories.Add(new MACTopMemory(pid, name, memory));
        }

        return macTopMemories;
    }

    /// <summary>
    /// "53M+" is 53 * 1024^2 bytes; the trailing + or - only says the value rose or fell. A value
    /// without a unit is in bytes.
    /// </summary>
    private static ulong GetBytes(string value)
    {
        value = value.TrimEnd('+', '-');

        var unit = value.Length > 0 && char.IsLetter(value[^1]) ? char.ToUpperInvariant(value[^1]) : 'B';
        var number = unit == 'B' && !value.EndsWith("B", StringComparison.OrdinalIgnoreCase) ? value : value[..^1];

        var multiplier = unit switch
        {
            'K' => 1024d,
            'M' => Math.Pow(1024, 2),
            'G' => Math.Pow(1024, 3),
            'T' => Math.Pow(1024, 4),
            _ => 1d
        };

        return (ulong)(double.Parse(number, CultureInfo.InvariantCulture) * multiplier);
    }
}
