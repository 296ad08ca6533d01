/*
 * Wraps a single message text that must not be null or empty. The constructor and SetMensagem
 * share one guard, and equality and hashing combine the base comparison and base hash with
 * Mensagem.
 */
using System;
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class Log : BaseEntity<Log>
    {
        public string Mensagem { get; private set; }

        /// <summary>
        /// The private parameterless constructor skips the guard and leaves Mensagem null.
        /// </summary>
        private Log() { }

        public Log(string mensagem)
        {
            SetMensagem(mensagem);
        }

        public Log SetMensagem(string mensagem)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(mensagem), Resources.MSG_MESSAGE_CANNOT_BE_NULL_OR_EMPTY);
            Mensagem = mensagem;
            return this;
        }

        public override bool Equals(Log log)
        {
            if (!base.Equals(log))
                return false;

            return Mensagem == log.Mensagem;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(base.GetHashCode(), Mensagem);
        }
    }
}
