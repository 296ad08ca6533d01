using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Interfaces.TeamViewer;
using Talsaria.Helpdesk.Agente.Infrastructure.TeamViewer;

namespace Talsaria.Helpdesk.Agente.CrossCutting.TeamViewer
{
    public static class TeamViewerExtensions
    {
        [ExcludeFromCodeCoverage]
        public static IServiceCollection AddTeamViewerInfo(
            this IServiceCollection services
        )
        {
            // Unlike the token waiter there is no fallback. On other platforms ITeamViewerInfo is
            // not registered and resolving it throws.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                services.AddSingleton<
                    ITeamViewerInfo,
                    WindowsTeamViewerInfo
                >();
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                services.AddSingleton<
                    ITeamViewerInfo,
                    LinuxTeamViewerInfo
                >();
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                services.AddSingleton<
                    ITeamViewerInfo,
                    MACTeamViewerInfo
                >();

            return services;
        }
    }
}
