/*
 * Base for entities keyed by an integer Id. Equals(T) returns false for null and true for the same
 * reference, and otherwise compares Ids after a type check. Subclasses call it first,
 * Equals(object) routes through as T, and the hash uses only the Id.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public abstract class BaseEntity<T>: IEquatable<T> where T: BaseEntity<T>
    {
        public int Id { get; set; }

        public virtual bool Equals(T other)
        {
            if (other == null)
                return false;

            if (this == other) return true;

            if (!GetType().IsAssignableFrom(typeof(T))) return false;

            return Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as T);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Id);
        }

    }

}
