namespace Talsaria.Helpdesk.Agente.Application.Powershell.Enums
{
    /// <summary>
    /// Why a PowerShell command was rejected, one per PowershellCustomException.
    /// </summary>
    public enum PowershellCommandErrorType
    {
        ExternalCommandNotAllowed,
        Timeout,
        Cancelled
    }
}
