/*
 * Carries the hardware and operating-system inventory of one device as JSON. Every property is
 * annotated with the same wire name for System.Text.Json and Newtonsoft.Json, so the output
 * matches whichever serializer is used. Most values are strings, leaving units and formatting to
 * the code that fills them, while flags, counts and enums keep native types. Nested collections
 * for video cards, network connections and memory slots reuse their own DTOs, and nullable
 * booleans keep an unknown state apart from false.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class InformacoesDispositivoDTO
  {
    /// <summary>
    /// The wire name equals the property name here, both lowercase.
    /// </summary>
    [JsonPropertyName("hostname")]
    [Newtonsoft.Json.JsonProperty("hostname")]
    public string hostname { get; set; }

    [JsonPropertyName("sistema_operacional")]
    [Newtonsoft.Json.JsonProperty("sistema_operacional")]
    public string SistemaOperacional { get; set; }

    /// <summary>
    /// RAM total and the mobile storage figures are strings, so any unit suffix or rounding is
    /// fixed by the producer.
    /// </summary>
    [JsonPropertyName("ram_total")]
    [Newtonsoft.Json.JsonProperty("ram_total")]
    public string RamTotal { get; set; }

    [JsonPropertyName("versao_client")]
    [Newtonsoft.Json.JsonProperty("versao_client")]
    public string VersaoClient { get; set; }

    [JsonPropertyName("mobile_storage_interno_total")]
    [Newtonsoft.Json.JsonProperty("mobile_storage_interno_total")]
    public string MobileStorageInternoTotal { get; set; }

    [JsonPropertyName("mobile_storage_interno_utilizado")]
    [Newtonsoft.Json.JsonProperty("mobile_storage_interno_utilizado")]
    public string MobileStorageInternoUtilizado { get; set; }

    [JsonPropertyName("mobile_storage_interno_disponivel")]
    [Newtonsoft.Json.JsonProperty("mobile_storage_interno_disponivel")]
    public string MobileStorageInternoDisponivel { get; set; }

    /// <summary>
    /// The wire key 'macaddres' differs from the property name; changing the attribute changes the
    /// key the receiving side sees.
    /// </summary>
    [JsonPropertyName("macaddres")]
    [Newtonsoft.Json.JsonProperty("macaddres")]
    public string MacAddress { get; set; }

    /// <summary>
    /// Unsigned, so it cannot go negative; it defaults to zero when never set.
    /// </summary>
    [JsonPropertyName("total_processadores")]
    [Newtonsoft.Json.JsonProperty("total_processadores")]
    public uint TotalProcessadores { get; set; }

    [JsonPropertyName("arquitetura_sistema_operacional")]
    [Newtonsoft.Json.JsonProperty("arquitetura_sistema_operacional")]
    public string ArquiteturaSistemaOperacional { get; set; }

    [JsonPropertyName("ip_interno")]
    [Newtonsoft.Json.JsonProperty("ip_interno")]
    public string IpInterno { get; set; }

    [JsonPropertyName("ip_externo")]
    [Newtonsoft.Json.JsonProperty("ip_externo")]
    public string IpExterno { get; set; }

    [JsonPropertyName("sistema_operacional_licenca")]
    [Newtonsoft.Json.JsonProperty("sistema_operacional_licenca")]
    public string SistemaOperacionalLicenca { get; set; }

    [JsonPropertyName("sistema_operacional_servicepack")]
    [Newtonsoft.Json.JsonProperty("sistema_operacional_servicepack")]
    public string SistemaOperacionalServicePack { get; set; }

    /// <summary>
    /// A plain bool defaults to false, so a device that was never checked is reported as not a VM.
    /// </summary>
    [JsonPropertyName("is_vm")]
    [Newtonsoft.Json.JsonProperty("is_vm")]
    public bool IsVM { get; set; }

    /// <summary>
    /// CPU and RAM usage are strings, not numbers, so percentages and formatting come from the code
    /// that measures them.
    /// </summary>
    [JsonPropertyName("cpu_usage")]
    [Newtonsoft.Json.JsonProperty("cpu_usage")]
    public string UsoCpu { get; set; }

    [JsonPropertyName("ram_usage")]
    [Newtonsoft.Json.JsonProperty("ram_usage")]
    public string UsoRam { get; set; }

    [JsonPropertyName("processador")]
    [Newtonsoft.Json.JsonProperty("processador")]
    public string Processador { get; set; }

    [JsonPropertyName("temperatura_cpu")]
    [Newtonsoft.Json.JsonProperty("temperatura_cpu")]
    public string TemperaturaCpu { get; set; }

    /// <summary>
    /// Defaults to false when never set, just like IsVM.
    /// </summary>
    [JsonPropertyName("is_servidor")]
    [Newtonsoft.Json.JsonProperty("is_servidor")]
    public bool IsServidor { get; set; }

    [JsonPropertyName("teamviewer_id")]
    [Newtonsoft.Json.JsonProperty("teamviewer_id")]
    public string TeamViewerId { get; set; }

    /// <summary>
    /// Unlike the other keys, this wire name is PascalCase and identical to the property name.
    /// </summary>
    [JsonPropertyName("TipoDispositivo")]
    [Newtonsoft.Json.JsonProperty("TipoDispositivo")]
    public TipoDispositivo TipoDispositivo { get; set; }

    [JsonPropertyName("dominio")]
    [Newtonsoft.Json.JsonProperty("dominio")]
    public string Dominio { get; set; }

    [JsonPropertyName("placa_mae")]
    [Newtonsoft.Json.JsonProperty("placa_mae")]
    public string PlacaMae { get; set; }

    [JsonPropertyName("placa_mae_serial")]
    [Newtonsoft.Json.JsonProperty("placa_mae_serial")]
    public string PlacaMaeSerial { get; set; }

    [JsonPropertyName("usuario_logado")]
    [Newtonsoft.Json.JsonProperty("usuario_logado")]
    public string UsuarioLogado { get; set; }

    [JsonPropertyName("usuario_email_logado")]
    [Newtonsoft.Json.JsonProperty("usuario_email_logado")]
    public string UsuarioEmailLogado { get; set; }

    [JsonPropertyName("mascara")]
    [Newtonsoft.Json.JsonProperty("mascara")]
    public string Mascara { get; set; }

    /// <summary>
    /// Written as the enum's number by default, so reordering or renumbering TipoAgent members
    /// changes the payload.
    /// </summary>
    [JsonPropertyName("tipo_agent_id")]
    [Newtonsoft.Json.JsonProperty("tipo_agent_id")]
    public TipoAgent TipoAgentId { get; set; }

    [JsonPropertyName("numero_serial")]
    [Newtonsoft.Json.JsonProperty("numero_serial")]
    public string NumeroSerial { get; set; }

    [JsonPropertyName("sistema_operacional_disco")]
    [Newtonsoft.Json.JsonProperty("sistema_operacional_disco")]
    public string SistemaOperacionalDisco { get; set; }

    [JsonPropertyName("sistema_operacional_versao_build")]
    [Newtonsoft.Json.JsonProperty("sistema_operacional_versao_build")]
    public string SistemaOperacionalVersaoBuild { get; set; }

    [JsonPropertyName("placa_mae_product")]
    [Newtonsoft.Json.JsonProperty("placa_mae_product")]
    public string PlacaMaeProduct { get; set; }

    [JsonPropertyName("placa_mae_modelo")]
    [Newtonsoft.Json.JsonProperty("placa_mae_modelo")]
    public string PlacaMaeModelo { get; set; }

    /// <summary>
    /// Defaults to zero when the slot count was not read.
    /// </summary>
    [JsonPropertyName("total_maximo_slots")]
    [Newtonsoft.Json.JsonProperty("total_maximo_slots")]
    public int TotalMaximoSlots { get; set; }

    [JsonPropertyName("modelo_notebook")]
    [Newtonsoft.Json.JsonProperty("modelo_notebook")]
    public string ModeloNotebook { get; set; }

    /// <summary>
    /// Null is written as JSON null under both serializers' default settings, so the receiver can
    /// tell an unknown firewall state from false.
    /// </summary>
    [JsonPropertyName("firewall_ativo")]
    [Newtonsoft.Json.JsonProperty("firewall_ativo")]
    public bool? FirewallAtivo { get; set; }

    /// <summary>
    /// Nullable for the same reason as FirewallAtivo: null means the state was not determined.
    /// </summary>
    [JsonPropertyName("sistema_operacional_atualizado")]
    [Newtonsoft.Json.JsonProperty("sistema_operacional_atualizado")]
    public bool? SistemaOperacionalAtualizado { get; set; }

    [JsonPropertyName("update_ativo")]
    [Newtonsoft.Json.JsonProperty("update_ativo")]
    public bool? UpdateAtivo { get; set; }

    /// <summary>
    /// Not nullable, unlike the three flags above, so an undetermined winget state is sent as
    /// false.
    /// </summary>
    [JsonPropertyName("winget_instalado")]
    [Newtonsoft.Json.JsonProperty("winget_instalado")]
    public bool WingetInstalado { get; set; }

    /// <summary>
    /// The collections are null until assigned and are then serialized as JSON null rather than an
    /// empty array.
    /// </summary>
    [JsonPropertyName("placas_de_video")]
    [Newtonsoft.Json.JsonProperty("placas_de_video")]
    public IEnumerable<PlacaDeVideoDTO> PlacasDeVideo { get; set; }

    [JsonPropertyName("redes")]
    [Newtonsoft.Json.JsonProperty("redes")]
    public IEnumerable<ConexaoRedeDTO> Redes { get; set; }

    [JsonPropertyName("slots_memoria")]
    [Newtonsoft.Json.JsonProperty("slots_memoria")]
    public IEnumerable<DispositivoMemoriaDTO> SlotsMemoria { get; set; }

    /// <summary>
    /// The same value name appears as identificador_unico in TokenRequestDTO.
    /// </summary>
    [JsonPropertyName("identificador_unico")]
    [Newtonsoft.Json.JsonProperty("identificador_unico")]
    public string IdentificadorUnico { get; set; }
  }
}
