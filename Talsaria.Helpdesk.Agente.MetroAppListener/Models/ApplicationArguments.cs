namespace Talsaria.Helpdesk.Agente.MetroAppListener.Models;

/// <summary>
/// Filled from -f or --file; null or empty keeps output on the console.
/// </summary>
public class ApplicationArguments
{
    // Propriedades públicas que serão configuradas. ·
    public string OutputFile { get; set; }
}
