/*
 * Declares a synchronous AddEvent for EventLogInfo, an async persist step, and an async alert send
 * that takes a quantity.
 */
using Talsaria.Helpdesk.Agente.Domain.EventViewer;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer
{
    public interface IEventViewerControlSender
    {
        void AddEvent(EventLogInfo e);
        Task PersistInformationAsync();
        Task SendAlertsAsync(int quantity);
    }
}
