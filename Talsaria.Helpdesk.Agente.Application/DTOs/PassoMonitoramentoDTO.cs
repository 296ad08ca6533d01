/*
 * Describes one monitoring step: execution and period counts, the period type, the action and its
 * optional script, optional technician and category ids, and verification progress fields.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class PassoMonitoramentoDTO
  {
    public int id { get; set; }
    public int quantidade_execucao { get; set; }
    public int quantidade_periodo { get; set; }
    public TipoPeriodo tipo_periodo_id { get; set; }
    public TipoAcao tipo_acao_id { get; set; }
    public string script { get; set; }
    public GatilhoAcao gatilho_acao_id { get; set; }
    public TipoExtensaoScript? script_extensao { get; set; }
    public int? tecnico_id { get; set; }
    public int? categoria_primaria_id { get; set; }
    public int? categoria_secundaria_id { get; set; }
    /// <summary>
    /// inicio_verificacao is a string, so its date format is whatever the sender uses.
    /// </summary>
    public string inicio_verificacao { get; set; }
    public int total_verificacao { get; set; }
    public int parametro_id { get; set; }
    /// <summary>
    /// finalizado is an int, not a bool, and defaults to zero.
    /// </summary>
    public int finalizado { get; set; }
    public string email_envio { get; set; }
  }

}
