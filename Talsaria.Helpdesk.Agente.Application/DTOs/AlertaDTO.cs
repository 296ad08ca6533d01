/*
 * Base alert payload with a severity, an alert type, a title and a description; the disk and
 * multiple-occurrence alerts extend it.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class AlertaDTO
    {
        public GravidadeAlerta gravidade_id { get; set; }
        public string titulo { get; set; }
        public string descricao { get; set; }
        public TipoAlerta alerta_tipo_id { get; set; }
    }
}
