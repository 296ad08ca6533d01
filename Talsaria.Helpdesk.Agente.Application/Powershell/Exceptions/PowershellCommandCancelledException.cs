/*
 * Signals that a PowerShell command was cancelled; carries only a message.
 */
namespace Talsaria.Helpdesk.Agente.Application.Powershell.Exceptions;

public class PowershellCommandCancelledException : PowershellCustomException
{
    public PowershellCommandCancelledException(string message) : base(message)
    {
    }
}
