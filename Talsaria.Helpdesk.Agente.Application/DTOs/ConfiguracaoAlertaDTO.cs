/*
 * Base alert configuration: an alert type id and a boolean status_id flag.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class ConfiguracaoAlertaDTO
    {
        public int tipo_alerta_id { get; set; }
        public bool status_id { get; set; }
    }
}
