/*
 * Event log entry with a record id, source, message and date text, immutable after construction.
 * It extends SendedObject, which supplies Id and Enviado. Equality compares those two inherited
 * values and the four own fields, and the hash mixes the same six.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Domain.EventViewer
{
    public class EventLogInfo: SendedObject, IEquatable<EventLogInfo>
    {
        public int RecordId { get; }
        public string Source { get; }  
        public string Mensagem { get; }
        public string Data { get; }

        public EventLogInfo(int recordId, string source, string mensagem, string data)
        {
            RecordId = recordId;
            Source = source;
            Mensagem = mensagem;
            Data = data;
        }

        public bool Equals(EventLogInfo other)
        {
            // No == overload exists here, so this is a reference check that short-circuits
            // comparing an object with itself.
            if (this == other) return true;

            if (other == null) return false;

            // string.Equals is ordinal and case-sensitive and treats two nulls as equal.
            return Id == other.Id 
                && RecordId == other.RecordId
                && string.Equals(Source, other.Source)
                && string.Equals(Mensagem, other.Mensagem)
                && string.Equals(Data, other.Data)
                && Enviado == other.Enviado;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EventLogInfo);
        }

        public override int GetHashCode()
        {
            // Multiply-and-add hash whose arithmetic wraps on overflow in the default unchecked
            // context.
            var hash = 817480855;
            hash = hash * -1521134295 + Id.GetHashCode();
            hash = hash * -1521134295 + Enviado.GetHashCode();
            hash = hash * -1521134295 + RecordId.GetHashCode();
            hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Source);
            hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Mensagem);
            hash = hash * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Data);
            return hash;
        }
    }
}
