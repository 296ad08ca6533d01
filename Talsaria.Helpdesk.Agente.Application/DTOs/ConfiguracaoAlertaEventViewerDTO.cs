/*
 * Event-viewer alert configuration adding an alert cap, a send interval and the event conditions
 * to match; the conditions list starts empty.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class ConfiguracaoAlertaEventViewerDTO : ConfiguracaoAlertaCondicaoUnicaDTO
    {
        public int maximo_alertas { get; set; }
        public int tempo_envio_alerta { get; set; }
        public List<EventoConfiguracaoDTO> condicao_eventos { get; set; } = new List<EventoConfiguracaoDTO>();
    }
}
