/*
 * Wraps an ASP.NET Core WebApplicationBuilder so callers choose how the host runs (Windows
 * service, systemd or plain process), optionally add services, and then build it. Build reads the
 * port from the host configuration, registers that configuration, and binds Kestrel to the port on
 * every interface.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Talsaria.Helpdesk.Agente.CrossCutting.Configuration;

namespace Talsaria.Helpdesk.Agente.CrossCutting.HostBuilder;

[ExcludeFromCodeCoverage]
public abstract class WebApplicationServiceHostBuilder : IOperatingSystemHostBuilder, IServiceHostLogBuilder, IServiceHostBuilder
{
    protected readonly WebApplicationBuilder _builder;
    protected readonly IHostConfiguration _hostConfiguration;

    private string _environmentName;

    public abstract IServiceHostBuilder AddLog();

    protected WebApplicationServiceHostBuilder(IHostConfiguration hostConfiguration, string environmentName, params string[] args)
    {
        _hostConfiguration = hostConfiguration ?? throw new ArgumentNullException(nameof(hostConfiguration));

        WebApplicationOptions options = new WebApplicationOptions
        {
            EnvironmentName = environmentName,
            Args = args
        };

        _builder = WebApplication.CreateBuilder(options);

        // The builder receives environmentName unchanged, even when it is null, while
        // configuration loading falls back to Production.
        _environmentName = environmentName ?? Environments.Production;
    }

    private void AddConfiguration(string environment)
    {
        // The configuration is loaded again inside this callback, and logging is configured before
        // it is registered; as the last IConfiguration registration it is what a single resolution
        // returns.
        _builder.Host.ConfigureServices((s) =>
        {
            IConfiguration configuration = _hostConfiguration.GetConfiguration(environment, regionName: "", useServerNameRegion: true);

            _hostConfiguration.ConfigureLog(configuration);

            s.AddSingleton(configuration);

            s.AddAppConfiguration();
        });
    }

    public IServiceHostLogBuilder ConfigureWindows()
    {
        // UseWindowsService only takes effect when the Service Control Manager starts the process;
        // otherwise the host runs as a console app.
        _builder.Host.UseWindowsService(options =>
        {
            options.ServiceName = "Talsaria.Helpdesk.Agente.ServiceCore";
        });

        return this;
    }

    public IServiceHostLogBuilder ConfigureWindows(Action<IServiceCollection> configureDelegate)
    {
        _builder.Host.ConfigureServices(configureDelegate);

        return ConfigureWindows();
    }

    public IServiceHostLogBuilder ConfigureSystemD()
    {
        _builder.Host.UseSystemd();

        return this;
    }

    public IServiceHostLogBuilder ConfigureSystemD(Action<IServiceCollection> configureDelegate)
    {
        _builder.Host.ConfigureServices(configureDelegate);

        return ConfigureSystemD();
    }

    public IHost Build()
    {
        IConfiguration configuration = _hostConfiguration.GetConfiguration(_environmentName, regionName: "", useServerNameRegion: true);

        // Convert.ToInt32 returns 0 when WebServer:Port is missing, so Kestrel binds a dynamically
        // assigned port; a non-numeric value throws FormatException.
        int port = Convert.ToInt32(configuration["WebServer:Port"]);

        AddConfiguration(_environmentName);

        _builder.WebHost.ConfigureKestrel(options =>
        {
            options.ListenAnyIP(port);
        });

        return _builder.Build();
    }

    public IServiceHostLogBuilder WithoutSystemService()
    {
        return this;
    }

    public IServiceHostLogBuilder WithoutSystemService(Action<IServiceCollection> configureDelegate)
    {
        _builder.Host.ConfigureServices(configureDelegate);

        return this;
    }
}
