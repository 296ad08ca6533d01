/*
 * Carries one event as a flat set of lowercase snake_case properties that serializers map by their
 * exact names. tipo_evento_id holds the event kind, and the remaining fields cover user, chat,
 * remote access, repeater, VNC, network scan, PowerShell and winget data.
 */
using Talsaria.Helpdesk.Agente.Application.Enums;
using Talsaria.Helpdesk.Agente.Application.SilentInstall;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class EventoWebSocketDTO
  {
    public string usuario { get; set; }
    public string foto { get; set; }
    public string empresa { get; set; }
    public bool solicita_permissao { get; set; }
    public string token_sessao { get; set; }
    public int id { get; set; }
    public int dispositivo_id { get; set; }
    public TipoEvento tipo_evento_id { get; set; }
    public string chat_id { get; set; }
    public string token_widget { get; set; }
    public string user { get; set; }
    public string img { get; set; }
    public string enviado_por { get; set; }
    public string link { get; set; }
    public string nome { get; set; }
    public int tempo { get; set; }
    public string endereco_repeater { get; set; }
    /// <summary>
    /// The repeater port is a string here, unlike the int PortaRepeater in the server
    /// configuration, so callers must parse it before use.
    /// </summary>
    public string porta_repeater { get; set; }
    public bool acessa_apos_expiracao_tempo { get; set; }
    public string nome_servico { get; set; }
    public string nome_usuario { get; set; }
    public string nome_computador { get; set; }
    public string url_tela_solicitacao { get; set; }
    /// <summary>
    /// Starts as an empty list, so iterating it needs no null check when the payload omits the
    /// field; an explicit JSON null still replaces it with null.
    /// </summary>
    public IList<ParametrosVncFileDTO> parametros_vnc_inifile { get; set; } = new List<ParametrosVncFileDTO>();
    /// <summary>
    /// The nested scan, PowerShell and winget values stay null or zero when the event does not
    /// carry them.
    /// </summary>
    public BuscarEscaneamentoResponseDTO parametros_escaneamento_rede { get; set; }
    public PowershellConnectionDTO conexao_powershell { get; set; }
    public SilentInstallEventType operacao_winget_id { get; set; }
    public string id_winget_ms { get; set; }
  }

}
