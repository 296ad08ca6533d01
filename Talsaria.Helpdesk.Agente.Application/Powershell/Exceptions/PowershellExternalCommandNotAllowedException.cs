/*
 * Signals that a PowerShell command tried to run an external command that is not permitted.
 */
namespace Talsaria.Helpdesk.Agente.Application.Powershell.Exceptions;

public class PowershellExternalCommandNotAllowedException : PowershellCustomException
{
    public PowershellExternalCommandNotAllowedException(string message) : base(message)
    {
    }
}
