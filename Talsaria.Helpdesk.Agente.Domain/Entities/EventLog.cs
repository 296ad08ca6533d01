/*
 * Represents one event log record: EventId, RecordId, Data, Source, Mensagem and the IsEnviado
 * flag. Source and Mensagem can only be set through guarded setters that reject null or empty
 * text. The constructor assigns the unguarded fields first and then routes those two through their
 * setters. Equality compares all six fields after the base check, and the hash uses them plus the
 * base hash.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class EventLog : BaseEntity<EventLog>
    {
        public int EventId { get; set; }

        public int RecordId { get; set; }

        public string Data { get; set; }

        public string Source { get; private set; }

        public string Mensagem { get; private set; }

        /// <summary>
        /// IsEnviado has a public setter and takes part in Equals and GetHashCode, so flipping it
        /// on an existing record changes its hash.
        /// </summary>
        public bool IsEnviado { get; set; }

        private EventLog() { }

        public EventLog(int eventId, int recordId, string data, string source, string mensagem, bool isEnviado)
        {
            EventId = eventId;
            RecordId = recordId;
            Data = data;
            IsEnviado = isEnviado;
            SetSource(source);
            SetMensagem(mensagem);
        }

        /// <summary>
        /// [NotNull] only informs nullable analysis and enforces nothing; the real check is the
        /// IsNullOrEmpty guard. Returning this allows chained calls such as
        /// SetSource(s).SetMensagem(m).
        /// </summary>
        public EventLog SetSource([NotNull] string source)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(source), Resources.MSG_SOURCE_CANNOT_BE_NULL_OR_EMPTY);
            Source = source;
            return this;
        }

        public EventLog SetMensagem([NotNull] string mensagem)
        {
            DomainExceptionValidation.When(string.IsNullOrEmpty(mensagem), Resources.MSG_MESSAGE_CANNOT_BE_NULL_OR_EMPTY);
            Mensagem = mensagem;
            return this;
        }

        public override bool Equals(EventLog log)
        {
            if (!base.Equals(log))
                return false;

            return EventId == log.EventId
                && RecordId == log.RecordId
                && Data == log.Data
                && Source == log.Source
                && Mensagem == log.Mensagem
                && IsEnviado == log.IsEnviado;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(base.GetHashCode(), EventId, RecordId, Data, Source, Mensagem, IsEnviado);
        }
    }
}
