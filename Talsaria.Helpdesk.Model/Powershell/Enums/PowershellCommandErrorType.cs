namespace Talsaria.Helpdesk.Model.Powershell.Enums
{
    /// <summary>
    /// Reason a shell command was refused; the server names the kinds, and no code here names one
    /// yet.
    /// </summary>
    public enum PowershellCommandErrorType
    {
    }
}
