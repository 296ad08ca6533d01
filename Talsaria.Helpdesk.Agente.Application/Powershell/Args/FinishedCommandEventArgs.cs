/*
 * Immutable record of a command that has ended, carrying the command text plus an optional
 * PowerShell ErrorRecord and exception. The constructor stores all three as given, without null
 * checks.
 */
using System;
using System.Management.Automation;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Args
{
    public class FinishedCommandEventArgs
    {
        public string Command { get; }
        public ErrorRecord ErrorRecord { get; }
        public Exception Exception { get; }

        public FinishedCommandEventArgs(string command, ErrorRecord errorRecord, Exception exception)
        {
            this.Command = command;
            this.ErrorRecord = errorRecord;
            this.Exception = exception;
        }
    }
}
