/*
 * Extends the message event with per-log watchers: an async add that takes a log and a query,
 * removal by log, and RemoveAll.
 */
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer
{
    [SupportedOSPlatform("Windows")]
    public interface IEventViewerWatcher : IEventViewerMessageReceived
    {
        ValueTask AddWatcher(string log, string query);
        void RemoveWatcher(string log);
        void RemoveAll();
    }
}
