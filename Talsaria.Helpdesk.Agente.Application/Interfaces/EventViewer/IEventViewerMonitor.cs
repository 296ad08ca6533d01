/*
 * Extends the message event with a settable int Interval, a Start that takes a last-verification
 * time and a query string, and an async stop.
 */
using System;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer
{
    [SupportedOSPlatform("Windows")]
    public interface IEventViewerMonitor : IEventViewerMessageReceived
    {
        int Interval { get; set; }
        void Start(DateTime lastTimeVerification, string query);
        Task StopAsync();
    }
}
