/*
 * Mutable trigger settings: a required default action, a service name, an optional execution count
 * and period, optional technician and category IDs, and an email address.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Domain.Model;

public class GatilhoMonitoramento { 
    public GatilhoAcao gatilho_acao_padrao_id { get; set; }
    public string servico_nome { get; set; }
    public int? quantidade_execucao { get; set; }
    public int? quantidade_periodo { get; set; }
    public TipoPeriodo? tipo_periodo { get; set; }
    public int? tecnico_id { get; set; }
    public int? categoria_primaria_id { get; set; }
    public int? categoria_secundaria_id { get; set; }
    public string email_envio { get; set; }
}
