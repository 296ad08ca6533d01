/*
 * One flat message type covers every websocket event, and tipo_evento_id tells which fields apply.
 * It carries session and requester data, chat ids, repeater address and port for remote access, a
 * time limit, service and computer names, a raw PowerShell connection description, VNC ini entries
 * and keyboard commands. Each event type fills only its own subset and leaves the rest at
 * defaults. The two lists start empty, so they are never null unless a caller assigns null.
 */
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Model
{
    public class EventoWebscoket
    {
        public string usuario { get; set; }
        public string foto { get; set; }
        public string empresa { get; set; }
        public bool solicita_permissao { get; set; }
        public string token_sessao { get; set; }
        public string id { get; set; }
        public TipoEvento tipo_evento_id { get; set; }
        public string chat_id { get; set; }
        public string token_widget { get; set; }
        public string user { get; set; }
        public string img { get; set; }
        public string enviado_por { get; set; }
        public string link { get; set; }
        public string nome { get; set; }
        /// <summary>
        /// Paired with acessa_apos_expiracao_tempo, which says whether access continues once this
        /// time has run out.
        /// </summary>
        public int tempo { get; set; }
        /// <summary>
        /// The repeater port is kept as a string, like the address.
        /// </summary>
        public string endereco_repeater { get; set; }
        public string porta_repeater { get; set; }
        public bool acessa_apos_expiracao_tempo { get; set; }
        public string nome_servico { get; set; }
        public string nome_usuario { get; set; }
        public string nome_computador { get; set; }
        /// <summary>
        /// Arrives in DTO form; turning it into the immutable PowershellConnection is left to the
        /// caller.
        /// </summary>
        public PowershellConnectionDTO conexao_powershell { get; set; }
        public IList<ParametrosVncFile> parametros_vnc_inifile { get; set; } = new List<ParametrosVncFile>();
        public IList<ComandoTeclado> comandos_teclado { get; set; } = new List<ComandoTeclado>();
    }

    /// <summary>
    /// One section/property/value entry used to write an ini-style VNC settings file.
    /// </summary>
    public class ParametrosVncFile
    {
        /// <summary>
        /// Nome da sessao dentro do arquivo
        /// </summary>
        public string Sessao { get; set; }

        /// <summary>
        /// Propriedade da sessão
        /// </summary>
        public string Propriedade { get; set; }

        /// <summary>
        /// Conteúdo da propriedade
        /// </summary>
        public string Conteudo { get; set; }
    }
}
