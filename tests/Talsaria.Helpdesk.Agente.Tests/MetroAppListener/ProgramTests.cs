using System.Text.Json;
using Talsaria.Helpdesk.Agente.Domain.Model;
using MetroAppListenerProgram = Talsaria.Helpdesk.Agente.MetroAppListener.Program;

namespace Talsaria.Helpdesk.Agente.Tests.MetroAppListener;

/// <summary>
/// The program lists the Store apps of the package registry (the stand-in's packages.json: three
/// Store apps, one of them with an unreadable install date, a framework package, a system package
/// and a developer-signed one). It swaps the console's writers, so it runs apart from other tests.
/// </summary>
[Collection(nameof(ConsoleCollection))]
public class ProgramTests
{
    private static (int ExitCode, string Output, string Errors) Run(params string[] args)
    {
        var output = Console.Out;
        var errors = Console.Error;
        var writtenOut = new StringWriter();
        var writtenErrors = new StringWriter();
        Console.SetOut(writtenOut);
        Console.SetError(writtenErrors);
        try
        {
            return (MetroAppListenerProgram.Main(args), writtenOut.ToString(), writtenErrors.ToString());
        }
        finally
        {
            Console.SetOut(output);
            Console.SetError(errors);
        }
    }

    [Fact]
    public void Main_WithFile_WritesTheStoreAppsAndReportsTheUnreadableDate()
    {
        var file = Path.GetTempFileName();
        try
        {
            var (exitCode, output, errors) = Run("-f", file);

            var programs = JsonSerializer.Deserialize<List<ProgramaModel>>(File.ReadAllText(file));
            Assert.Equal(new[] { "Windows Calculator", "Paint", "Xbox Game Bar" }, programs.Select(x => x.Nome));
            Assert.Equal("11.2307.4.0", programs[0].Versao);
            Assert.Equal(@"C:\Program Files\WindowsApps\Microsoft.WindowsCalculator_11.2307.4.0_x64__8wekyb3d8bbwe", programs[0].LocalInstalacao);
            Assert.Equal("Microsoft Corporation", programs[0].Empresa);
            // The date is kept in UTC: 09:41:10 at -03:00.
            Assert.Equal(new DateTime(2024, 5, 2, 12, 41, 10), programs[1].DataInstalacao);
            // The app whose date can't be read is still listed, without a date, and the run ends
            // with ERROR_PARSING_DATE.
            Assert.Null(programs[2].DataInstalacao);
            Assert.Equal(2, exitCode);
            Assert.Contains("Xbox Game Bar", errors);
            Assert.Empty(output);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void Main_WithoutArguments_WritesTheListToStandardOutput()
    {
        var (_, output, _) = Run();

        var programs = JsonSerializer.Deserialize<List<ProgramaModel>>(output);
        Assert.Equal(new[] { "Windows Calculator", "Paint", "Xbox Game Bar" }, programs.Select(x => x.Nome));
    }
}
