/*
 * Immutable connection settings: an ID, an input timeout, a WebSocket address, a flag to continue
 * the session, and a maximum number of reconnection attempts.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Model {
    public class PowershellConnection {
        /// <summary>
        /// Arguments are stored without checks; no range or unit is enforced here for the timeout
        /// or the attempt count.
        /// </summary>
        public PowershellConnection(string id,
                                    int inputTimeout,
                                    string websocketAddress,
                                    bool continueSession,
                                    int maximumReconnectionAttempts) {
            Id = id;
            InputTimeout = inputTimeout;
            WebSocketAddress = websocketAddress;
            ContinueSession = continueSession;
            MaximumReconnectionAttempts = maximumReconnectionAttempts;
        }

        public string Id { get; }
        public int InputTimeout { get; }
        public string WebSocketAddress { get; }
        public bool ContinueSession { get; }
        public int MaximumReconnectionAttempts { get; }
    }
}
