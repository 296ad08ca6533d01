/*
 * Describes a monitoring trigger for a named service through a default action. Optional fields are
 * nullable: an execution count within a period of a given type, a technician, two categories and
 * an email address.
 */
using Talsaria.Helpdesk.Model.Enums;

namespace Talsaria.Helpdesk.Model
{
    public class GatilhoMonitoramento
    {
        public GatilhoAcao gatilho_acao_padrao_id { get; set; }
        public string servico_nome { get; set; }
        /// <summary>
        /// Works with quantidade_periodo and tipo_periodo; all three are nullable and may be unset
        /// together.
        /// </summary>
        public int? quantidade_execucao { get; set; }
        public int? quantidade_periodo { get; set; }
        public TipoPeriodo? tipo_periodo { get; set; }
        public int? tecnico_id { get; set; }
        public int? categoria_primaria_id { get; set; }
        public int? categoria_secundaria_id { get; set; }
        public string email_envio { get; set; }
    }
}
