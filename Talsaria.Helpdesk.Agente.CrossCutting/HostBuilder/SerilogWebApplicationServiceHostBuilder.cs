/*
 * Web-application counterpart of the Serilog service builder: callers get an instance only through
 * CreateHostBuilder, and AddLog hooks Serilog into the host.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Talsaria.Helpdesk.Agente.CrossCutting.Configuration;
using Serilog;

namespace Talsaria.Helpdesk.Agente.CrossCutting.HostBuilder;

[ExcludeFromCodeCoverage]
public class SerilogWebApplicationServiceHostBuilder : WebApplicationServiceHostBuilder
{
    private SerilogWebApplicationServiceHostBuilder(IHostConfiguration hostConfiguration, string environmentName, params string[] args)
        : base(hostConfiguration, environmentName, args)
    {
    }

    public static IOperatingSystemHostBuilder CreateHostBuilder(IHostConfiguration hostConfiguration, string environmentName, params string[] args)
    {
        return new SerilogWebApplicationServiceHostBuilder(hostConfiguration, environmentName, args);
    }

    public override SerilogWebApplicationServiceHostBuilder AddLog()
    {
        // Serilog is attached through the Host property of the wrapped builder. The override
        // returns the concrete type, so a caller holding it can keep chaining on that type.
        _builder.Host.UseSerilog();

        return this;
    }
}
