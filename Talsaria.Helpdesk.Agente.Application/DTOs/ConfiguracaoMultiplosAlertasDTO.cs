/*
 * Groups the per-resource alert settings. Disk space, RAM, temperature and CPU use each take a
 * single-condition configuration, and the event viewer takes its own type with event conditions.
 * Every section defaults to null.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class ConfiguracaoMultiplosAlertasDTO
    {
        public ConfiguracaoAlertaCondicaoUnicaDTO configuracao_espaco_em_disco { get; set; }
        public ConfiguracaoAlertaCondicaoUnicaDTO configuracao_memoria_ram { get; set; }
        public ConfiguracaoAlertaCondicaoUnicaDTO configuracao_temperatura { get; set; }
        public ConfiguracaoAlertaCondicaoUnicaDTO configuracao_uso_cpu { get; set; }
        public ConfiguracaoAlertaEventViewerDTO configuracao_event_viewer { get; set; }
    }
}
