/*
 * Scan lookup response: a non-nullable scan id plus optional ICMP timeout, progress notification
 * and devices-per-request values.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class BuscarEscaneamentoResponseDTO
    {
        public int escaneamento_id { get; set; }
        public int? icmp_timeout { get; set; }
        public int? progresso_notificacao { get; set; }
        public int? quantidade_dispositivos_por_requisicao { get; set; }
    }
}
