/*
 * Wires data access into dependency injection: a transient SQLite context whose save-changes
 * interceptors come from the container, a single shared registry-change object exposed through two
 * interfaces, entity configurations found by reflection, a second transient context, and transient
 * repository and service pairs. AddDbContext depends on the configuration holding a
 * "DefaultConnection" connection string, while AddDbServices registers the repositories and
 * services themselves.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Services;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Services.Legacy;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces.Legacy;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Data.Interceptors;
using Talsaria.Helpdesk.Agente.Data.Mappings;
using Talsaria.Helpdesk.Agente.Data.Repositories;
using Talsaria.Helpdesk.Agente.Data.Repositories.Legacy;
using Talsaria.Helpdesk.Agente.Data.Utils;
using Talsaria.Helpdesk.Agente.Domain.Repository;
using Talsaria.Helpdesk.Agente.Domain.Repository.Legacy;
using Talsaria.Helpdesk.Agente.Domain.RegistryData;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Data
{
    [ExcludeFromCodeCoverage]
    public static class DbContextExtensions
    {
        public static IServiceCollection AddDbContext(this IServiceCollection services, IConfiguration configuration)
        {
            // Registered under the interceptor interface so the options lambda below finds it with
            // GetServices; a new interceptor is created each time a context is configured.
            services.AddTransient<ISaveChangesInterceptor, CheckRegistryDataInterceptor>();

            // One instance is created here and returned by both factories, so whatever is written
            // through the setter is seen through the notifier. Registering the concrete type twice
            // would instead give two separate objects.
            var registryDataChanged = new RegistryDataChanged();
            services.AddSingleton<IRegistryDataChangedNotifier>(s => registryDataChanged);
            services.AddSingleton<IRegistryDataChangedSetter>(s => registryDataChanged);

            // Both the context and its options are transient, so this lambda runs each time a
            // context is resolved, and each context gets its own interceptor instances.
            services.AddDbContext<TalsariaDbContext>(
                (IServiceProvider sp, DbContextOptionsBuilder options) =>
                {
                    // Every ISaveChangesInterceptor in the container is attached, in registration
                    // order, including CheckRegistryDataInterceptor above.
                    options.AddInterceptors(
                        sp.GetServices<ISaveChangesInterceptor>()
                    );

                    // If the "DefaultConnection" key is absent, GetConnectionString returns null
                    // and UseSqlite receives that null.
                    options
                    .UseSqlite(configuration.GetConnectionString("DefaultConnection"))
                    .UseEnumCheckConstraints();
                },
                ServiceLifetime.Transient,
                ServiceLifetime.Transient
            );

            // A singleton, so migration state is shared across all transient contexts.
            services.AddSingleton<IMigrationStatus, MigrationStatus>();

            // Must run before any context is built, so the reflected configurations are in place
            // when the model is created.
            AddCustomEntityTypeConfiguration(services);

            // No options action is passed here, so this context gets no interceptors or connection
            // string from this method.
            services.AddDbContext<TalsariaHelpdeskDataContext>(ServiceLifetime.Transient, ServiceLifetime.Transient);

            return services;
        }

        /// <summary>
        /// Scans the assembly that contains ConfiguracaoMapping and registers each matching type as
        /// another singleton under the same service type. Resolving
        /// IEnumerable&lt;EntityTypeConfigurationDependency&gt; then yields one instance of each.
        /// </summary>
        private static void AddCustomEntityTypeConfiguration(IServiceCollection services)
        {
            // IsAssignableFrom also matches EntityTypeConfigurationDependency itself, so the base
            // type would be registered too if it were concrete. Open generic definitions are
            // excluded because they can't be instantiated.
            var configurationTypes = typeof(ConfiguracaoMapping).Assembly.DefinedTypes
                .Where(t => !t.IsAbstract
                            && !t.IsGenericTypeDefinition
                            && typeof(EntityTypeConfigurationDependency).IsAssignableFrom(t));

            foreach (var configurationType in configurationTypes)
                services.AddSingleton(typeof(EntityTypeConfigurationDependency), configurationType);
        }

        /// <summary>
        /// Each interface is mapped as transient, so every resolution builds a fresh instance and
        /// nothing here shares state between consumers.
        /// </summary>
        public static IServiceCollection AddDbServices(this IServiceCollection services)
        {
            services.AddTransient<IAlertaSituacaoRepository, AlertaSituacaoRepository>();
            services.AddTransient<IAlertaSituacaoService, AlertaSituacaoService>();

            services.AddTransient<IArmazenamentoRepository, ArmazenamentoRepository>();
            services.AddTransient<IArmazenamentoService, ArmazenamentoService>();

            services.AddTransient<IConexaoRedeRepository, ConexaoRedeRepository>();

            services.AddTransient<IConexaoRedeRepository, ConexaoRedeRepository>();

            services.AddTransient<IConfiguracaoMonitoramentoRepository, ConfiguracaoMonitoramentoRepository>();
            services.AddTransient<IConfiguracaoMonitoramentoService, ConfiguracaoMonitoramentoService>();

            services.AddTransient<IConfiguracaoRepository, ConfiguracaoRepository>();
            services.AddTransient<IConfiguracaoService, ConfiguracaoService>();

            services.AddTransient<IDispositivoRepository, DispositivoRepository>();
            services.AddTransient<IDispositivoService, DispositivoService>();

            services.AddTransient<IDispositivoMemoriaRepository, DispositivoMemoriaRepository>();
            services.AddTransient<IDispositivoMemoriaService, DispositivoMemoriaService>();

            services.AddTransient<IEventLogRepository, EventLogRepository>();
            services.AddTransient<IEventLogService, EventLogService>();

            services.AddTransient<IExecucaoProcessoRepository, ExecucaoProcessoRepository>();
            services.AddTransient<IExecucaoProcessoService, ExecucaoProcessoService>();

            services.AddTransient<IInformacoesDispositivoRepository, InformacoesDispositivoRepository>();
            services.AddTransient<IInformacoesDispositivoService, InformacoesDispositivoService>();

            services.AddTransient<ILogRepository, LogRepository>();
            services.AddTransient<ILogService, LogService>();

            services.AddTransient<IParametroMonitoramentoRepository, ParametroMonitoramentoRepository>();
            services.AddTransient<IParametroMonitoramentoService, ParametroMonitoramentoService>();

            services.AddTransient<IPassoMonitoramentoRepository, PassoMonitoramentoRepository>();
            services.AddTransient<IPassoMonitoramentoService, PassoMonitoramentoService>();

            services.AddTransient<IPerifericoDispositivoRepository, PerifericoDispositivoRepository>();
            services.AddTransient<IPerifericoDispositivoService, PerifericoDispositivoService>();

            services.AddTransient<IPersonalizacaoRepository, PersonalizacaoRepository>();
            services.AddTransient<IPersonalizacaoService, PersonalizacaoService>();

            services.AddTransient<IPlacaDeVideoRepository, PlacaDeVideoRepository>();
            services.AddTransient<IPlacaDeVideoService, PlacaDeVideoService>();

            services.AddTransient<IConexaoRedeService, ConexaoRedeService>();

            services.AddTransient<IProgramaRepository, ProgramaRepository>();
            services.AddTransient<IProgramaService, ProgramaService>();

            services.AddTransient<ISessaoRemotaRepository, SessaoRemotaRepository>();
            services.AddTransient<ISessaoRemotaService, SessaoRemotaService>();

            services.AddTransient<ISistemaRepository, SistemaRepository>();
            services.AddTransient<ISistemaService, SistemaService>();

            services.AddTransient<ITarefaAgendadaRepository, TarefaAgendadaRepository>();
            services.AddTransient<ITarefaAgendadaService, TarefaAgendadaService>();

            services.AddTransient<IWindowsServiceRepository, WindowsServiceRepository>();
            services.AddTransient<IWindowsServiceService, WindowsServiceService>();

            // The legacy repository and its service are registered alongside a SQLite-specific
            // column checker for the same database provider used above.
            services.AddTransient<ILegacyRepository, TalsariaLegacyRepository>();
            services.AddTransient<IDatabaseColumnChecker, SqliteDatabaseColumnChecker>();
            services.AddTransient<ITalsariaLegacyService, TalsariaLegacyService>();

            return services;
        }
    }
}
