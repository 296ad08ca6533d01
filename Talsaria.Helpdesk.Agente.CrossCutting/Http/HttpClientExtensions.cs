/*
 * Registers the typed HTTP clients the agent uses to reach its servers, plus supporting services.
 * Three addresses are read once from configuration. The agent host serves most clients, the VNC
 * address serves IVncAPI and the portal host serves IInstallAPI. Each client gets its base address
 * and a Token header when the factory creates it, and a plain HttpClientHandler as its primary
 * handler.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Http;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.API.Factories;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Http;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Infrastructure.API;
using Talsaria.Helpdesk.Agente.Infrastructure.API.Factories;
using Talsaria.Helpdesk.Agente.Infrastructure.Http;
using Talsaria.Helpdesk.Agente.Infrastructure.Log;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Http
{
    public static class HttpClientExtensions
    {
        public static IServiceCollection AddDeviceAPIFactory(this IServiceCollection services)
        {
            // Transient, so each resolution gets a new DeviceAPIFactory.
            services.AddTransient<IDeviceAPIFactory, DeviceAPIFactory>();

            return services;
        }

        /// <summary>
        /// Server addresses come from the "TalsariaServer" section; a missing value makes the Uri
        /// constructor throw when a client is first created.
        /// </summary>
        public static IServiceCollection AddHttpClient(this IServiceCollection services, IConfiguration configuration)
        {
            // The addresses are captured here as strings and closed over by each client's setup,
            // so configuration changes after registration are not seen.
            var agentAddress = configuration.GetValue<string>("TalsariaServer:HostAgente");
            var portalAddress = configuration.GetValue<string>("TalsariaServer:HostPortal");
            var vncAddress = configuration.GetValue<string>("TalsariaServer:VNCAddress");

            services.AddSingleton<IJsonPatcher, JsonPatcher>();

            services.AddSingleton<IHttpMessageHandlerBuilderFilter, CustomLoggingFilter>();
            // Replace removes the first IHttpMessageHandlerBuilderFilter already in the collection
            // and adds CustomLoggingFilter in its place. If no filter was registered earlier, it
            // removes the entry just added and adds it again.
            services.Replace(ServiceDescriptor.Singleton<IHttpMessageHandlerBuilderFilter, CustomLoggingFilter>());

            AddHttpClient<IConfigurationAPI, ConfigurationAPI>(services, agentAddress);
            AddHttpClient<IAlertAPI, AlertAPI>(services, agentAddress);
            AddHttpClient<IDeviceAPI, DeviceAPI>(services, agentAddress);
            AddHttpClient<IPersonalizationAPI, PersonalizationAPI>(services, agentAddress);
            AddHttpClient<IValidateTokenAPI, ValidateTokenAPI>(services, agentAddress);
            AddHttpClient<IRemoteAccessAPI, RemoteAccessAPI>(services, agentAddress);
            AddHttpClient<IMonitoringAPI, MonitoringAPI>(services, agentAddress);
            AddHttpClient<IPeripheralDeviceAPI, PeripheralDeviceAPI>(services, agentAddress);
            AddHttpClient<IWindowsServiceAPI, WindowsServiceAPI>(services, agentAddress);
            AddHttpClient<IFirewallAPI, FirewallAPI>(services, agentAddress);
            AddHttpClient<ISendLogAPI, SendLogAPI>(services, agentAddress);
            AddHttpClient<IScannerAPI, ScannerAPI>(services, agentAddress);
            // Picks the IUpdaterAPI implementation for the running OS; it uses the agent address
            // like the clients around it.
            AddHttpClientByPlatform(services, agentAddress);
            AddHttpClient<IDeviceTriggerAPI, GatilhoDispositivoAPI>(services, agentAddress);

            AddHttpClient<IVncAPI, VncAPI>(services, vncAddress);
            AddHttpClient<IInstallAPI, InstallAPI>(services, portalAddress);

            return services;
        }

        private static void AddHttpClient<TClient, TImplementation>(IServiceCollection services, string address) where TClient : class where TImplementation : class, TClient
        {
            // This configure callback runs each time the factory creates the client, not at
            // registration.
            services.AddHttpClient<TClient, TImplementation>((IServiceProvider serviceProvider, HttpClient httpClient) =>
            {
                var configService = serviceProvider.GetRequiredService<IConfiguracaoService>();
                // Blocks on the async config read. A null config leaves the token null.
                var config = configService.GetAsync().Result;
                var token = config?.Token;

                // An address that is not an absolute URI makes the Uri constructor throw here, on
                // client creation.
                httpClient.BaseAddress = new Uri(address);
                httpClient.DefaultRequestHeaders.Add("Token", token);
            })
            .ConfigurePrimaryHttpMessageHandler(_ =>
            {
                // A new handler is created each time the factory builds the handler pipeline, and
                // the factory owns its lifetime and disposal.
                return GetHttpClientHandler();
            });
        }

        [ExcludeFromCodeCoverage]
        private static void AddHttpClientByPlatform(IServiceCollection services, string agentAddress)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                AddHttpClient<IUpdaterAPI, WindowsUpdaterAPI>(services, agentAddress);
            }
            else
            {
                // Every non-Windows OS, macOS included, gets the Linux updater client.
                AddHttpClient<IUpdaterAPI, LinuxUpdaterAPI>(services, agentAddress);
            }
        }

        [ExcludeFromCodeCoverage]
        private static HttpClientHandler GetHttpClientHandler()
        {
            return new HttpClientHandler();
        }
    }
}
