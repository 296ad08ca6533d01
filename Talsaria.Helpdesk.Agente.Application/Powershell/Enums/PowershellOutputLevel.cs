namespace Talsaria.Helpdesk.Agente.Application.Powershell.Enums
{
    /// <summary>
    /// Stream a line of PowerShell host output was written to.
    /// </summary>
    public enum PowershellOutputLevel
    {
        Output,
        Debug,
        Verbose,
        Warning,
        Information
    }
}
