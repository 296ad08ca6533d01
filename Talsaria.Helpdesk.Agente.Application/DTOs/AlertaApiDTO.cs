/*
 * Wraps a collection of alerts under the alertas key; System.Text.Json reads and writes that
 * collection through ObjectConverter instead of its default handling.
 */
using Talsaria.Helpdesk.Agente.Application.API.JSON;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class AlertaApiDTO
    {
        [JsonConverter(typeof(ObjectConverter<IEnumerable<AlertaDTO>>))]
        public IEnumerable<AlertaDTO> alertas { get; set; }
    }
}
