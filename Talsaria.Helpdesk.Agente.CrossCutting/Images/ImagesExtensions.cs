/*
 * Registers the icon converter as a singleton, so every consumer of IIconConverter shares one
 * IconConverter instance for the container's lifetime.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Images;
using Talsaria.Helpdesk.Agente.Infrastructure.Images;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Images
{
    [ExcludeFromCodeCoverage]
    public static class ImagesExtensions
    {
        public static IServiceCollection AddIconConverter(this IServiceCollection services)
        {
            services.AddSingleton<IIconConverter, IconConverter>();

            return services;
        }
    }
}
