/*
 * Registers the application configuration service so IAppConfiguration resolves to
 * AppSettingsConfiguration.
 */
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Configuration;
using Talsaria.Helpdesk.Agente.Infrastructure.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Configuration
{
    [ExcludeFromCodeCoverage]
    public static class ConfigurationExtensions
    {
        public static IServiceCollection AddAppConfiguration(this IServiceCollection services)
        {
            // As a singleton, one AppSettingsConfiguration instance is shared by every consumer
            // for the container's lifetime.
            services.AddSingleton<IAppConfiguration, AppSettingsConfiguration>();
            return services;
        }
    }
}
