/*
 * Exception holding the command that has no handler; its message stays the default.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Application.Exceptions
{
    public class NoPipeHandlerException : Exception
    {
        public string Command { get; }

        public NoPipeHandlerException(string command)
        {
            Command = command;
        }
    }
}
