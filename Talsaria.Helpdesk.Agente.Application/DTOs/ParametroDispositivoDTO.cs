/*
 * Describes one monitoring parameter for a device: condition type, target service name, a default
 * trigger action, a list of steps, optional technician and category ids, and an optional script
 * with its extension.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class ParametroDispositivoDTO
  {
    public int id { get; set; }
    public TipoCondicao tipo_condicao_id { get; set; }
    public string servico_nome { get; set; }
    public GatilhoAcao gatilho_acao_padrao_id { get; set; }
    public List<PassoMonitoramentoDTO> passos { get; set; }
    public int? tecnico_id { get; set; }
    public int? categoria_primaria_id { get; set; }
    public int? categoria_secundaria_id { get; set; }
    public string script { get; set; }
    /// <summary>
    /// A nullable enum, so a parameter without a script can leave the extension null instead of
    /// falling back to the enum's zero value.
    /// </summary>
    public TipoExtensaoScript? script_extensao { get; set; }
    public TipoAcao tipo_acao_id { get; set; }
    public string email_envio { get; set; }
  }
}
