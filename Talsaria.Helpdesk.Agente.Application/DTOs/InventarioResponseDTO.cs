/*
 * Describes a device inventory response: identity, server and remote-access flags, a language
 * code, removable-media blocking type, appearance settings and monitoring configurations. The
 * nested object and the list stay null when absent.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class InventarioResponseDTO
  {
    public string cliente_nome_fantasia { get; set; }
    public bool is_servidor { get; set; }
    public int idioma { get; set; }
    public int dispositivo_id { get; set; }
    public string identificador { get; set; }
    public bool utiliza_acesso_remoto { get; set; }
    public TipoBloqueioMidiaRemovivel tipo_bloqueio { get; set; }
    public PersonalizacaoModelDTO personalizacao { get; set; }

    public List<ConfiguracaoMonitoramentoDTO> configuracoes_monitoramento { get; set; }
  }
}
