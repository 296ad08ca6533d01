/*
 * Builds a generic-host service builder that adds one thing to the base class: it routes host
 * logging through Serilog. The constructor is private, so callers must go through the static
 * factories. The shorter overload supplies a SerilogHostConfiguration over an empty
 * ConfigurationBuilder.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Talsaria.Helpdesk.Agente.CrossCutting.Configuration;
using Serilog;

namespace Talsaria.Helpdesk.Agente.CrossCutting.HostBuilder;

[ExcludeFromCodeCoverage]
public class SerilogServiceHostBuilder : ServiceHostBuilder
{
    private SerilogServiceHostBuilder(IHostConfiguration hostConfiguration, string environmentName, string appSettingsPostFix = "", params string[] args)
        : base
        (
            hostConfiguration,
            environmentName,
            appSettingsPostFix,
            args
        )
    {
    }

    public static IOperatingSystemHostBuilder CreateHostBuilder(IHostConfiguration hostConfiguration, string environmentName, string appSettingsPostfix = "", params string[] args) => new SerilogServiceHostBuilder(hostConfiguration, environmentName, appSettingsPostfix, args);

    public static IOperatingSystemHostBuilder CreateHostBuilder(string environmentName, string appSettingsPostFix = "", params string[] args) =>
        CreateHostBuilder(new SerilogHostConfiguration(new ConfigurationBuilder()), environmentName, appSettingsPostFix, args);

    /// <summary>
    /// Plugs Serilog in as the host's logger provider. Returning this keeps the fluent chain going
    /// toward Build.
    /// </summary>
    public override ServiceHostBuilder AddLog()
    {
        _builder.UseSerilog();

        return this;
    }
}
