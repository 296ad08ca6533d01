/*
 * Holds parsed command-line values: chosen operation, its argument text and an optional output
 * file.
 */
namespace Talsaria.Helpdesk.Agente.PackageManager.Models;

public class ApplicationArguments
{
    public ApplicationOptions Option { get; set; }

    public string Arguments { get; set; }

    public string OutputFile { get; set; }
}
