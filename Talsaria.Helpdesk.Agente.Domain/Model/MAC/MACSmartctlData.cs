namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// One row of the "smartctl --attributes" table. WhenFailed is "-" while the attribute never
/// failed; RawValue keeps the raw column text.
/// </summary>
public class MACSmartctlData
{
    public int Id { get; set; }
    public string AttributeName { get; set; }
    public ushort Flag { get; set; }
    public int Value { get; set; }
    public int Worst { get; set; }
    public int Threshold { get; set; }
    public string Type { get; set; }
    public string Updated { get; set; }
    public string WhenFailed { get; set; }
    public string RawValue { get; set; }
}
