/*
 * Defines alert and monitoring settings as a small inheritance chain. ConfiguracaoAlerta holds the
 * alert type id and an on/off flag. The single-condition subtype adds one integer threshold. The
 * event-viewer subtype further adds event filters, a cap on alerts and a sending interval. Disk
 * settings are kept per drive, and monitoring settings carry optional initial, peak and parameter
 * values.
 */
using Talsaria.Helpdesk.Model.Enums;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Model
{
    public class ConfiguracaoAlerta
    {
        public int tipo_alerta_id { get; set; }
        /// <summary>
        /// Despite the id-like name, this is a boolean switch.
        /// </summary>
        public bool status_id { get; set; }

    }

    public class ConfiguracaoAlertaCondicaoUnica: ConfiguracaoAlerta
    {
        public int condicao_alerta { get; set; }
    }

    public class ConfiguracaoAlertaDisco
    {
        /// <summary>
        /// A public field rather than a property, initialized to an empty list so drives can be
        /// appended without a null check.
        /// </summary>
        public List<InformacaoDisco> informacoes_disco = new List<InformacaoDisco>();
    }

    public class InformacaoDisco
    {
        public string unidade { get; set; }
        /// <summary>
        /// Both limits are nullable, so either may be absent for a given drive.
        /// </summary>
        public int? percentual { get; set; }
        public int? quantidade { get; set; }
        public bool status_id { get; set; }
    }

    public class ConfiguracaoAlertaEventViewer: ConfiguracaoAlertaCondicaoUnica
    {
        /// <summary>
        /// Starts empty, so an event-viewer alert with no filters has an empty list rather than
        /// null.
        /// </summary>
        public List<EventoConfiguracao> condicao_eventos { get; set; } = new List<EventoConfiguracao>();
        public int maximo_alertas { get; set; }
        public int tempo_envio_alerta { get; set; }
    }

    public class ConfiguracaoMidiaRemovivel
    {
        public TipoBloqueioMidiaRemovivel tipo_bloqueio_midia_removivel_id { get; set; }
    }

    public class ConfiguracaoMonitoramento
    {
        public TipoMonitoramento tipo_monitoramento_id { get; set; }
        /// <summary>
        /// All three values are nullable, so a monitoring type may leave any of them unset.
        /// </summary>
        public int? valor_inicial { get; set; }
        public int? valor_pico { get; set; }
        public int? parametro_monitoramento { get; set; }
    }
}
