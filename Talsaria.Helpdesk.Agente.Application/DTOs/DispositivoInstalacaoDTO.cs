/*
 * Registration payload for a device: token, company and client ids, identity, network, hardware,
 * mobile storage, logged-in user and proxy settings.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class DispositivoInstalacaoDTO
    {
        public string token { get; set; }
        public int empresa_id { get; set; }
        public int cliente_id { get; set; }
        public string hostname { get; set; }
        public string observacao { get; set; }
        public bool is_servidor { get; set; }
        public string apelido { get; set; }
        /// <summary>
        /// The property is spelled macaddres, with one s, and the serializers use that name as the
        /// key, so renaming it changes the JSON key.
        /// </summary>
        public string macaddres { get; set; }
        public string ip_interno { get; set; }
        /// <summary>
        /// This is the only property with an explicit System.Text.Json name, which pins its key to
        /// TipoDispositivo.
        /// </summary>
        [JsonPropertyName("TipoDispositivo")]
        public TipoDispositivo TipoDispositivo { get; set; }
        public TipoAgent tipo_agent_id { get; set; }
        public string ip_externo { get; set; }
        public bool is_vm { get; set; }
        public string dominio { get; set; }
        /// <summary>
        /// RAM and storage sizes are strings, not numbers, so their units and format depend on
        /// whoever fills them.
        /// </summary>
        public string ram_total { get; set; }
        public string ram_usage { get; set; }
        public string placa_mae { get; set; }
        public string placa_mae_serial { get; set; }
        public string processador { get; set; }
        public string versao_client { get; set; }
        public string mobile_storage_interno_total { get; set; }
        public string mobile_storage_interno_utilizado { get; set; }
        public string mobile_storage_interno_disponivel { get; set; }
        public string usuario_logado { get; set; }
        public string usuario_email_logado { get; set; }
        /// <summary>
        /// Nullable, so an unknown processor count is sent as null rather than zero.
        /// </summary>
        public int? total_processadores { get; set; }
        public string arquitetura_sistema_operacional { get; set; }
        public bool is_agent { get; set; }
        public string proxy_endereco { get; set; }
        public string proxy_porta { get; set; }
        public string proxy_usuario { get; set; }
        public string proxy_senha { get; set; }
        public string placa_mae_product { get; set; }
        public string placa_mae_modelo { get; set; }
        public bool is_notebook { get; set; }
    }
}
