using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Time;
using Talsaria.Helpdesk.Agente.Infrastructure.Time;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Time
{
    public static class TimeProviderExtensions
    {
        [ExcludeFromCodeCoverage]
        public static IServiceCollection AddTimeProvider(
            this IServiceCollection services
        )
        {
            // Singleton, so the whole application shares one instance of the time provider.
            services.AddSingleton<ITimeProvider, TimerProvider>();

            return services;
        }
    }
}
