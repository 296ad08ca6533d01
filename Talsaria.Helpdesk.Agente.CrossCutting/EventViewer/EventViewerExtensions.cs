/*
 * Registers the event-log monitoring components only when running on Windows. On any other OS the
 * alert event viewer resolves to null and the remaining event-viewer interfaces are left
 * unregistered.
 */
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Interfaces.EventViewer;
using Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta;
using Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta.Interfaces;
using Talsaria.Helpdesk.Agente.Infrastructure.EventViewer;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Talsaria.Helpdesk.Agente.CrossCutting.EventViewer
{
    [ExcludeFromCodeCoverage]
    public static class EventViewerExtensions
    {
        public static IServiceCollection AddEventViewer(this IServiceCollection services)
        {
            // Outside Windows none of these types are registered, so GetRequiredService for any of
            // them would throw.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                services.AddTransient<IMonitoramentoAlertaEventViewer, MonitoramentoAlertaEventViewer>();
                services.AddTransient<IEventViewerControlSender, EventViewerControlSender>();
                services.AddTransient<IEventViewerRepositoryManager, EventViewerRepositoryManager>();

                // These are singletons, so the monitor, watcher and their helpers are shared
                // across the process, while the transient types above are rebuilt per resolution.
                services.AddSingleton<IEventViewerMultipleAlertsConverter, EventViewerMultipleAlertConverter>();
                services.AddSingleton<IEventViewerMonitor, EventViewerMonitor>();
                services.AddSingleton<IEventViewerQueryLastLogs, EventViewerQueryTimestampLastLogs>();
                services.AddSingleton<IEventViewerMultiQueryBuilder, EventViewerMultiQueryBuilder>();
                services.AddSingleton<IEventViewerWatcher, EventViewerWatcher>();
                services.AddSingleton<IEventViewerLogNames, EventViewerLogNames>();
            }
            else
            {
                // The factory returns null, so consumers must check the resolved
                // IMonitoramentoAlertaEventViewer for null rather than assume an instance.
                services.AddSingleton<IMonitoramentoAlertaEventViewer>(s => null);
            }

            return services;
        }
    }
}
