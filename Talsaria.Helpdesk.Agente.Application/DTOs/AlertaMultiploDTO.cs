/*
 * Alert with an Id and a list of occurrence events, so one alert groups several occurrences.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class AlertaMultiploDTO : AlertaDTO
    {
        public int Id { get; set; }
        public List<EventoDataDTO> ocorrencias { get; set; }
    }
}
