/*
 * Bundles the per-metric alert settings and describes a PowerShell connection in two forms. Disk
 * space uses the plain ConfiguracaoAlerta. RAM, temperature and CPU use the single-condition
 * variant, and the event viewer uses its own subtype. PowershellConnection is immutable and set
 * only through its constructor. PowershellConnectionDTO is a mutable, field-for-field counterpart
 * with Portuguese names. Nothing in this file maps one onto the other.
 */
namespace Talsaria.Helpdesk.Model
{
    public class ConfiguracaoMultiplosAlertas
    {
        /// <summary>
        /// The plain base type carries no threshold, unlike the three condition-based entries
        /// below.
        /// </summary>
        public ConfiguracaoAlerta configuracao_espaco_em_disco { get; set; }
        public ConfiguracaoAlertaCondicaoUnica configuracao_memoria_ram { get; set; }
        public ConfiguracaoAlertaCondicaoUnica configuracao_temperatura { get; set; }
        public ConfiguracaoAlertaCondicaoUnica configuracao_uso_cpu { get; set; }
        public ConfiguracaoAlertaEventViewer configuracao_event_viewer { get; set; }
    }

    public class PowershellConnection
    {
        /// <summary>
        /// Copies each argument into a get-only property, so the values cannot change after
        /// construction.
        /// </summary>
        public PowershellConnection(string id, int inputTimeout, string websocketAddress, bool continue_session, int maximumReconnectionAttempts)
        {
            Id = id;
            InputTimeout = inputTimeout;
            WebSocketAddress = websocketAddress;
            ContinueSession = continue_session;
            MaximumReconnectionAttempts = maximumReconnectionAttempts;
        }

        public string Id { get; }
        public int InputTimeout { get; }
        public string WebSocketAddress { get; }
        public bool ContinueSession { get; }
        public int MaximumReconnectionAttempts { get; }
    }

    /// <summary>
    /// Mirrors PowershellConnection: timeout matches InputTimeout, endereco_websocket matches
    /// WebSocketAddress, continuar_sessao matches ContinueSession, and tentativas_maximas_reconexao
    /// matches MaximumReconnectionAttempts.
    /// </summary>
    public class PowershellConnectionDTO
    {
        public string id { get; set; }
        public int timeout { get; set; }
        public string endereco_websocket { get; set; }
        public bool continuar_sessao { get; set; }
        public int tentativas_maximas_reconexao { get; set; }
    }
}
