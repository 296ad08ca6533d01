/*
 * Monitoring setting keyed by monitoring type, with nullable initial, peak and parameter integers,
 * so absent values stay null rather than zero.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class ConfiguracaoMonitoramentoDTO
    {
        public TipoMonitoramento tipo_monitoramento_id { get; set; }
        public int? valor_inicial { get; set; }
        public int? valor_pico { get; set; }
        public int? parametro_monitoramento { get; set; }
    }
}
