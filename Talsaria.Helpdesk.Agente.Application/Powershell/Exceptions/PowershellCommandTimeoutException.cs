/*
 * Signals that a PowerShell command ran past its time limit; carries only a message.
 */
namespace Talsaria.Helpdesk.Agente.Application.Powershell.Exceptions;

public class PowershellCommandTimeoutException : PowershellCustomException
{
    public PowershellCommandTimeoutException(string message) : base(message)
    {
    }
}
