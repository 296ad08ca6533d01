/*
 * Describes one memory module for JSON exchange. Each property carries the same snake_case wire
 * name for both System.Text.Json and Newtonsoft.Json, so either serializer writes and reads
 * identical keys.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]

  public class DispositivoMemoriaDTO
  {
    /// <summary>
    /// Both serializers write this enum as its numeric value unless a string enum converter is
    /// configured in their settings.
    /// </summary>
    [JsonPropertyName("tipo_id")]
    [Newtonsoft.Json.JsonProperty("tipo_id")]
    public SMBIOSMemoryType TipoId { get; set; }

    [JsonPropertyName("fabricante")]
    [Newtonsoft.Json.JsonProperty("fabricante")]
    public string Fabricante { get; set; }

    /// <summary>
    /// Capacity and speed are strings, so any unit or number format is decided by the code that
    /// fills them.
    /// </summary>
    [JsonPropertyName("capacidade")]
    [Newtonsoft.Json.JsonProperty("capacidade")]
    public string Capacidade { get; set; }

    [JsonPropertyName("numero")]
    [Newtonsoft.Json.JsonProperty("numero")]
    public string Numero { get; set; }

    [JsonPropertyName("local")]
    [Newtonsoft.Json.JsonProperty("local")]
    public string Local { get; set; }

    [JsonPropertyName("serial")]
    [Newtonsoft.Json.JsonProperty("serial")]
    public string Serial { get; set; }

    [JsonPropertyName("velocidade")]
    [Newtonsoft.Json.JsonProperty("velocidade")]
    public string Velocidade { get; set; }
  }
}
