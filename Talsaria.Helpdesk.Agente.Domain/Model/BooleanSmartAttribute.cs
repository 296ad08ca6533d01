/*
 * ISmartAttributes with fixed answers: HasFailure returns the flag given to the constructor, and
 * Attributes returns one internal dictionary that starts empty.
 */
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Domain.Model {
    public class BooleanSmartAttribute : ISmartAttributes {
        private readonly bool _hasFailure;
        public BooleanSmartAttribute(bool hasFailure)
            => _hasFailure = hasFailure;

        public Dictionary<int, Smart> Attributes {
            get => _internalDictionary;
            // Assignments are discarded, so the getter keeps returning the internal dictionary.
            set { }
        }
        public bool HasFailure() => _hasFailure;
        private readonly Dictionary<int, Smart> _internalDictionary = new Dictionary<int, Smart>();
    }
}
