/*
 * Declares a Windows-only grouping that turns domain EventLog entities into AlertaMultiploDTO
 * values, the type one IAlertAPI.SendListAsync overload accepts.
 */
using System.Collections.Generic;
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Application.DTOs;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer
{
    [SupportedOSPlatform("Windows")]
    public interface IEventViewerMultipleAlertsConverter
    {
        IEnumerable<AlertaMultiploDTO> GroupAlerts(IEnumerable<EventLog> eventos);
    }
}
