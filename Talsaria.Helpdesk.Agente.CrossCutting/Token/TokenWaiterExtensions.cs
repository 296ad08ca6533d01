using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Token;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Token
{
    [ExcludeFromCodeCoverage]
    public static class TokenWaiterExtensions
    {
        public static IServiceCollection AddTokenWaiter(
            this IServiceCollection services
        )
        {
            // Any platform other than Windows or macOS, Linux included, falls back to
            // NoTokenWaiter, so ITokenWaiter always resolves.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                services.AddTransient<ITokenWaiter, RegistryTokenWaiter>();
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                services.AddTransient<ITokenWaiter, MACTokenWaiter>();
            else
                services.AddTransient<ITokenWaiter, NoTokenWaiter>();

            return services;
        }
    }
}
