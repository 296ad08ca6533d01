/*
 * Collapses Event Viewer log entries into alert DTOs, one for each distinct combination of event
 * id, message and source, and lists every matching entry as an occurrence.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Infrastructure.EventViewer
{
    public class EventViewerMultipleAlertConverter : IEventViewerMultipleAlertsConverter
    {
        public IEnumerable<AlertaMultiploDTO> GroupAlerts(IEnumerable<EventLog> events)
        {
            // The anonymous-type key compares by value, so two entries with the same id but
            // different sources give two DTOs sharing that Id. Severity is fixed at Information,
            // and the sequence is lazy, regrouping on each enumeration.
            return events.GroupBy(
                @event => new {
                    @event.EventId,
                    @event.Mensagem,
                    @event.Source
                })
            .OrderBy(grouped => grouped.Key.EventId)
            .Select(grouped => new AlertaMultiploDTO
            {
                Id = grouped.Key.EventId,
                titulo = grouped.Key.Source,
                descricao = grouped.Key.Mensagem,
                gravidade_id = GravidadeAlerta.Information,
                alerta_tipo_id = TipoAlerta.EventViewer,
                ocorrencias = grouped.Select(dates => new EventoDataDTO
                {
                    data = dates.Data,
                    Id = dates.RecordId
                }).ToList()
            });
        }
    }
}
