/*
 * Describes one network connection, covering its identity, addresses, DHCP, gateways and DNS, with
 * every value held as a string. Each property carries a System.Text.Json JsonPropertyName and a
 * Newtonsoft JsonProperty with the same key, so both serializers read and write the same JSON.
 * Renaming a key means changing both attributes together.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class ConexaoRedeDTO
    {
        [JsonPropertyName("sid")]
        [Newtonsoft.Json.JsonProperty("sid")]
        public string Sid { get; set; }

        [JsonPropertyName("nome")]
        [Newtonsoft.Json.JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonPropertyName("descricao")]
        [Newtonsoft.Json.JsonProperty("descricao")]
        public string Descricao { get; set; }

        [JsonPropertyName("tipo")]
        [Newtonsoft.Json.JsonProperty("tipo")]
        public string Tipo { get; set; }

        [JsonPropertyName("status")]
        [Newtonsoft.Json.JsonProperty("status")]
        public string Status { get; set; }

        [JsonPropertyName("ipv6")]
        [Newtonsoft.Json.JsonProperty("ipv6")]
        public string Ipv6 { get; set; }

        [JsonPropertyName("ipv4")]
        [Newtonsoft.Json.JsonProperty("ipv4")]
        public string Ipv4 { get; set; }

        [JsonPropertyName("mascaraIpv4")]
        [Newtonsoft.Json.JsonProperty("mascaraIpv4")]
        public string MascaraIpv4 { get; set; }

        [JsonPropertyName("velocidade")]
        [Newtonsoft.Json.JsonProperty("velocidade")]
        public string Velocidade { get; set; }

        /// <summary>
        /// The key is spelled servidorDCHP, not servidorDHCP, under both serializers, so changing
        /// the spelling changes the JSON key.
        /// </summary>
        [JsonPropertyName("servidorDCHP")]
        [Newtonsoft.Json.JsonProperty("servidorDCHP")]
        public string ServidorDHCP { get; set; }

        /// <summary>
        /// The DHCP flag is a string rather than a bool, so readers must interpret its text.
        /// </summary>
        [JsonPropertyName("dhcpHabilitado")]
        [Newtonsoft.Json.JsonProperty("dhcpHabilitado")]
        public string DHCPHabilitado { get; set; }

        [JsonPropertyName("mac")]
        [Newtonsoft.Json.JsonProperty("mac")]
        public string MAC { get; set; }

        /// <summary>
        /// gateway_default is snake_case, unlike the camelCase keys around it.
        /// </summary>
        [JsonPropertyName("gateway_default")]
        [Newtonsoft.Json.JsonProperty("gateway_default")]
        public string GatewayDefault { get; set; }

        [JsonPropertyName("gateway")]
        [Newtonsoft.Json.JsonProperty("gateway")]
        public string Gateway { get; set; }

        [JsonPropertyName("dns1")]
        [Newtonsoft.Json.JsonProperty("dns1")]
        public string Dns1 { get; set; }

        [JsonPropertyName("dns2")]
        [Newtonsoft.Json.JsonProperty("dns2")]
        public string Dns2 { get; set; }
    }
}
