/*
 * Contract that adds and removes watchers by log name, each with a query, and reports matches
 * through MessageReceived.
 */
namespace Talsaria.Helpdesk.Infraestrutura.EventViewer
{
    public interface IEventViewerWatcher:IEventViewerMessageReceived
    {
      
        void AddWatcher(string log, string query);
        void RemoveWatcher(string log);
        void RemoveAll();
    }
}
