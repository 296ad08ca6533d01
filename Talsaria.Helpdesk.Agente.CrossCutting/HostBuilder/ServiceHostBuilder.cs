/*
 * Wraps a generic IHostBuilder in a fluent sequence of calls. A factory returns it as
 * IOperatingSystemHostBuilder, and an OS choice (Windows service, systemd or neither) returns
 * IServiceHostLogBuilder. AddLog then returns IServiceHostBuilder, and Build produces the host.
 * The environment is fixed in the constructor, but app configuration is registered only inside
 * Build, so its service callback runs after any delegate passed to the OS methods.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Talsaria.Helpdesk.Agente.CrossCutting.Configuration;

namespace Talsaria.Helpdesk.Agente.CrossCutting.HostBuilder
{
    public abstract class ServiceHostBuilder : IOperatingSystemHostBuilder, IServiceHostLogBuilder, IServiceHostBuilder
    {
        protected readonly IHostBuilder _builder;
        protected readonly IHostConfiguration _hostConfiguration;
        private string _environmentName;
        private string _appSettingPostfix;

        public abstract IServiceHostBuilder AddLog();

        protected ServiceHostBuilder(IHostConfiguration hostConfiguration, string environmentName, string appSettingsPostfix = "", params string[] args)
        {
            // A null hostConfiguration throws. A null postfix becomes an empty string and a null
            // environment falls back to Production, so later steps never see null for these.
            _hostConfiguration = hostConfiguration ?? throw new ArgumentNullException(nameof(hostConfiguration));

            _appSettingPostfix = appSettingsPostfix ?? "";
            _environmentName = environmentName ?? Environments.Production;

            _builder = Microsoft.Extensions.Hosting.Host.CreateDefaultBuilder(args);
            _builder.UseEnvironment(environment: _environmentName);
        }

        private void AddConfiguration(string environment)
        {
            // The callback runs when the host is built, not now. Configuration is loaded for the
            // environment and postfix, and logging is configured from it before that same object
            // is registered as a singleton.
            _builder.ConfigureServices((service) =>
            {
                var configuration = _hostConfiguration.GetConfiguration(environment, _appSettingPostfix, true);

                _hostConfiguration.ConfigureLog(configuration);

                service.AddSingleton(configuration);
                service.AddAppConfiguration();
            });
        }

        public IServiceHostLogBuilder ConfigureWindows()
        {
            _builder.UseWindowsService(ConfigureWindowsOptionName);

            return this;
        }

        [ExcludeFromCodeCoverage]
        private void ConfigureWindowsOptionName(WindowsServiceLifetimeOptions options)
        {
            options.ServiceName = "Talsaria.Helpdesk.Agente.ServiceCore";
        }

        public IServiceHostLogBuilder ConfigureWindows(Action<IServiceCollection> configureDelegate)
        {
            // The caller's services are registered before the Windows-service lifetime is applied.
            _builder.ConfigureServices(configureDelegate);

            return ConfigureWindows();
        }

        public IServiceHostLogBuilder ConfigureSystemD()
        {
            _builder.UseSystemd();

            return this;
        }

        public IServiceHostLogBuilder ConfigureSystemD(Action<IServiceCollection> configureDelegate)
        {
            _builder.ConfigureServices(configureDelegate);

            return ConfigureSystemD();
        }

        public IHost Build()
        {
            // Must come before _builder.Build(), or the configuration singleton and app
            // configuration services would be missing from the host.
            AddConfiguration(_environmentName);

            return _builder.Build();
        }

        public IServiceHostLogBuilder WithoutSystemService()
        {
            return this;
        }

        public IServiceHostLogBuilder WithoutSystemService(Action<IServiceCollection> configureDelegate)
        {
            _builder.ConfigureServices(configureDelegate);

            return this;
        }
    }
}
