namespace Talsaria.Helpdesk.Agente.Domain.Model;

/// <summary>
/// One SMART attribute of a disk: its readings and whether it passes.
/// </summary>
public class Smart
{
    public Smart(string attribute)
    {
        Attribute = attribute;
    }

    public string Attribute { get; set; }
    public int Current { get; set; }
    public int Worst { get; set; }
    public int Threshold { get; set; }
    public int Data { get; set; }
    public bool IsOK { get; set; }
}
