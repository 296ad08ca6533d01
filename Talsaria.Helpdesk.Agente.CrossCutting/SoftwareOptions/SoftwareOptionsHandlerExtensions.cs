using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Fclp;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.CommandLine;
using Talsaria.Helpdesk.Agente.Application.Console;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Install;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Token;
using Talsaria.Helpdesk.Agente.Application.SoftwareEnvironment;
using Talsaria.Helpdesk.Agente.Application.SoftwareInfo.Install;
using Talsaria.Helpdesk.Agente.Application.SoftwareOptions;
using Talsaria.Helpdesk.Agente.Application.Token;
using Talsaria.Helpdesk.Agente.Infrastructure.CommandLine;
using Talsaria.Helpdesk.Agente.Infrastructure.Console;
using Talsaria.Helpdesk.Agente.Infrastructure.SoftwareEnvironment;

namespace Talsaria.Helpdesk.Agente.CrossCutting.SoftwareOptions
{
    [ExcludeFromCodeCoverage]
    public static class SoftwareOptionsHandlerExtensions
    {
        public static IServiceCollection AddSoftwareOptionsHandler(
            this IServiceCollection services
        )
        {
            // These two are registered on every platform, while the OS-specific services follow
            // below.
            services.AddTransient<IDeviceInstallationCreator, DeviceInstallationCreator>();
            services.AddSingleton<ITokenValidator, TokenValidator>();

            // Each platform registers a different set of services. IWebTokenInstaller exists only
            // on Windows and macOS, and the console, command-line and HTTP-token services exist
            // only on Linux.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                services.AddTransient<ISoftwareOptionsHandler, WindowsSoftwareOptionsHandler>();
                services.AddTransient<IWebTokenInstaller, WindowsWebTokenInstaller>();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                services.AddTransient<IEnvironmentVariableManager, SystemDEnvironmentVariableManager>();
                services.AddSingleton<IConsole, ConsoleWrapper>();
                services.AddSingleton<ICommandLineInterface, CommandLineInterface>();
                // The name carries MAC, but it is registered here only inside the Linux branch.
                services.AddSingleton<IHttpTokenRequest, FirstMACHttpTokenRequest>();
                services.AddTransient<IInstallTokenCommandLine, InstallTokenCommandLineArgs>();
                services.AddTransient<ISoftwareOptionsHandler, LinuxSoftwareOptionsHandler>();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                services.AddTransient<IWebTokenInstaller, MACWebTokenInstaller>();
                services.AddTransient<ISoftwareOptionsHandler, MACSoftwareOptionsHandler>();
            }

            // Registered on every platform, even where only some handlers may need it.
            services.AddTransient<IFluentCommandLineParser, FluentCommandLineParser>();

            return services;
        }
    }
}
