namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// A printer of system_profiler SPPrintersDataType with its status text, e.g. "Idle".
/// </summary>
public class MACPrinterDataType
{
    public string PrinterName { get; set; }
    public string PrinterStatus { get; set; }
}
