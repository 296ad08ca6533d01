using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Config;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Application.OperatingSystem;
using Talsaria.Helpdesk.Agente.Application.WebSocket;
using Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers;
using Talsaria.Helpdesk.Agente.Infrastructure.OperatingSystem;
using Talsaria.Helpdesk.Agente.Infrastructure.WebSocket;

namespace Talsaria.Helpdesk.Agente.CrossCutting.WebSocket
{
    [ExcludeFromCodeCoverage]
    public static class WebSocketExtensions
    {
        public static IServiceCollection AddWebSocket(
            this IServiceCollection services,
            IConfiguration configuration
        )
        {
            // Binds the "TalsariaServer" section to the options type. A missing section leaves the
            // options at their default values rather than throwing.
            services.Configure<TalsariaServerConfiguration>(
                configuration.GetSection("TalsariaServer")
            );

            services.AddTransient<IWebSocketAddressResolver, WebSocketAddressResolver>();
            services.AddTransient<IOperatingSystemInfo, OperatingSystemInfo>();
            services.AddTransient<IWebSocketFactory, WebSocketFactory>();
            // The factory builds a new list on every resolve, so only "ping" is ever whitelisted.
            // Any other message name must be added here to reach the list.
            services.AddTransient<IWebSocketMessageWhiteList, WebSocketMessageWhiteList>(
                s =>
                {
                    var result = new WebSocketMessageWhiteList();
                    result.AddMessage("ping");

                    return result;
                }
            );

            // The client is built by the factory rather than by constructor injection, so the
            // OS-specific choice lives in CreateOSWebSocket. Being a singleton, the loop that
            // connects it and the handlers that watch it (TimeWebSocketHandler) share one client.
            services.AddSingleton<IEventWebSocketClient>(
                s => s.GetRequiredService<IWebSocketFactory>().CreateOSWebSocket()
            );

            return services;
        }

        public static IServiceCollection AddWebSocketHandlers(
            this IServiceCollection services
        )
        {
            // Exactly one branch runs, so each handler subclass is registered only on its own
            // platform. On any other platform no IServiceRestarter or
            // BaseRestartServiceWebSocketHandler is registered, and resolving them fails.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                services.AddTransient<Talsaria.Helpdesk.Agente.Application.Interfaces.Services.IServiceRestarter, Talsaria.Helpdesk.Agente.Infrastructure.Services.WindowsServiceRestarter>();
                services.AddTransient<BaseRestartServiceWebSocketHandler, WindowsRestartServiceWebSocketHandler>();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                services.AddTransient<Talsaria.Helpdesk.Agente.Application.Interfaces.Services.IServiceRestarter, Talsaria.Helpdesk.Agente.Infrastructure.Services.LinuxServiceRestarter>();
                services.AddTransient<BaseRestartServiceWebSocketHandler, LinuxRestartServiceWebSocketHandler>();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                services.AddTransient<Talsaria.Helpdesk.Agente.Application.Interfaces.Services.IServiceRestarter, Talsaria.Helpdesk.Agente.Infrastructure.Services.MACServiceRestarter>();
                services.AddTransient<BaseRestartServiceWebSocketHandler, MACRestartServiceWebSocketHandler>();
            }

            // The handlers below are registered as concrete types, so consumers must request each
            // class by name and not through a shared interface.
            services.AddTransient<IWebSocketProcessor, EventWebSocketProcessor>();
            services.AddTransient<RemoteConnectionSocketHandler>();
            services.AddTransient<ReconnectRemoteConnectionSocketHandler>();
            services.AddTransient<NewMessageChatWebSocketHandler>();
            services.AddTransient<DownloadFileWebSocketHandler>();
            services.AddTransient<TimeWebSocketHandler>();
            services.AddTransient<PongWebSocketHandler>();
            services.AddTransient<SendLogsWebSocketHandler>();
            services.AddTransient<GetScreenWebSocketHandler>();
            services.AddTransient<PowershellWebSocketHandler>();
            services.AddTransient<NetworkScanWebSocketHandler>();
            services.AddTransient<GetScreenAcceptedWebSocketHandler>();
            services.AddTransient<RemoteConnectionAcceptedWebSocketHandler>();
            services.AddTransient<RemoteConnectionRejectedWebSocketHandler>();
            services.AddTransient<SilentInstallWebSocketHandler>();

            return services;
        }
    }
}
