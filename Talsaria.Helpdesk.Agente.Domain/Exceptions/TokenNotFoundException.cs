/*
 * Parameterless exception whose message is taken from Resources.MSG_TOKEN_NOT_FOUND.
 */
using Talsaria.Helpdesk.Agente.Linguagem;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Exceptions
{
    public class TokenNotFoundException : Exception
    {
        public TokenNotFoundException() : base(Resources.MSG_TOKEN_NOT_FOUND)
        {
        }
    }
}
