/*
 * Describes one log entry tied to a chamado_id, with its kind as TipoLog and every date kept as a
 * string, so nothing is parsed here.
 */
namespace Talsaria.Helpdesk.Model {
    public class ChamadoLog {
        public int id { get; set; }
        public int chamado_id { get; set; }
        public string descricao { get; set; }
        public string observacao { get; set; }
        public string data_criacao { get; set; }
        public TipoLog log_tipo_id { get; set; }
        public string data_agendamento { get; set; }
        /// <summary>
        /// Nullable, so an entry can exist without a device id.
        /// </summary>
        public int? dispositivo_id { get; set; }
        public string contato { get; set; }
        public string nome { get; set; }
        public string foto { get; set; }
        public string data_ate_momento { get; set; }
    }
}
