namespace Talsaria.Helpdesk.Model.Powershell.Enums
{
    /// <summary>
    /// Kind of a shell command message.
    /// </summary>
    public enum PowershellCommandType
    {
        CommandError
    }
}
