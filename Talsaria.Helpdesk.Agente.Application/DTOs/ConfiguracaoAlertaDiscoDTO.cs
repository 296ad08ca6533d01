/*
 * Disk alert configuration as a list of disk entries; the list starts empty, so a freshly built
 * instance needs no null check.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class ConfiguracaoAlertaDiscoDTO
    {
        public List<InformacaoDiscoDTO> informacoes_disco { get; set; } = new List<InformacaoDiscoDTO>();
    }
}
