/*
 * Holds a token and an identifier. SetData records both and then raises DataChanged carrying them;
 * the same instance serves both the notifier and the setter interface.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Domain.RegistryData {
    public class RegistryDataChanged : IRegistryDataChangedNotifier, IRegistryDataChangedSetter {
        public event EventHandler<RegistryDataEventArgs> DataChanged;
        public string Token { get; private set; }
        public string Identifier { get; private set; }

        public void SetData(string token, string identifier) {
            Token = token;
            Identifier = identifier;

            // Raised after assignment, so handlers reading Token or Identifier see the new values;
            // it fires on every call, even when the values repeat.
            RaiseDataChanged(token, identifier);
        }

        /// <summary>
        /// Virtual so a subclass can change how the event is raised; with no subscribers, nothing
        /// happens.
        /// </summary>
        protected virtual void RaiseDataChanged(string token, string identifier)
            => DataChanged?.Invoke(this, new RegistryDataEventArgs(token, identifier));
    }

    public class RegistryDataEventArgs : EventArgs {
        public RegistryDataEventArgs(string token, string identifier) {
            Token = token;
            Identifier = identifier;
        }
        public string Token { get; }
        public string Identifier { get; }
    }
}
