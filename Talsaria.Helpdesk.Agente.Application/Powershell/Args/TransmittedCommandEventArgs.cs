/*
 * EventArgs subclass carrying only the text of a transmitted command. The text is set once in the
 * constructor and is read-only afterwards.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Application.Powershell.Args
{
    public class TransmittedCommandEventArgs : EventArgs
    {
        public string Command { get; }

        public TransmittedCommandEventArgs(string command)
        {
            this.Command = command;
        }
    }
}
