/*
 * Abstract base that lets callers catch the PowerShell exceptions here through one type.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Exceptions;

public abstract class PowershellCustomException : Exception
{
    protected PowershellCustomException(string message) : base(message)
    {
    }
}
