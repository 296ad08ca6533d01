/*
 * Builds a generic host from the default builder settings and the caller's service registrations,
 * with Serilog as the logging provider.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Serilog;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Program;

[ExcludeFromCodeCoverage]
public class ConsoleEntryPoint
{
    public IHost BuildHost(Action<IServiceCollection> configureServices, string[] args)
    {
        var builder = Host.CreateDefaultBuilder(args);

        builder.ConfigureServices(configureServices);

        // With dispose: false, disposing the host does not dispose the Serilog logger, so the
        // caller remains responsible for closing it.
        builder.UseSerilog(dispose: false);

        return builder.Build();
    }
}
