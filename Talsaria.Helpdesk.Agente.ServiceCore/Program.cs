using System.Runtime.InteropServices;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Serilog;
using Talsaria.Helpdesk.Agente.Application.Config;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Installation;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Job;
using Talsaria.Helpdesk.Agente.Application.Jobs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.UserInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Pipes;
using Talsaria.Helpdesk.Agente.Application.Profiles;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.SoftwareOptions;
using Talsaria.Helpdesk.Agente.Application.Token;
using Talsaria.Helpdesk.Agente.CrossCutting.Configuration;
using Talsaria.Helpdesk.Agente.CrossCutting.Data;
using Talsaria.Helpdesk.Agente.CrossCutting.EventViewer;
using Talsaria.Helpdesk.Agente.CrossCutting.Helpers;
using Talsaria.Helpdesk.Agente.CrossCutting.HostBuilder;
using Talsaria.Helpdesk.Agente.CrossCutting.Http;
using Talsaria.Helpdesk.Agente.CrossCutting.Gatilho;
using Talsaria.Helpdesk.Agente.CrossCutting.Hardware;
using Talsaria.Helpdesk.Agente.CrossCutting.HardwareMonitoring;
using Talsaria.Helpdesk.Agente.CrossCutting.Images;
using Talsaria.Helpdesk.Agente.CrossCutting.Installation;
using Talsaria.Helpdesk.Agente.CrossCutting.Jobs;
using Talsaria.Helpdesk.Agente.CrossCutting.MachineState;
using Talsaria.Helpdesk.Agente.CrossCutting.Network;
using Talsaria.Helpdesk.Agente.CrossCutting.OSInfo;
using Talsaria.Helpdesk.Agente.CrossCutting.Powershell;
using Talsaria.Helpdesk.Agente.CrossCutting.Program;
using Talsaria.Helpdesk.Agente.CrossCutting.RemoteAccess;
using Talsaria.Helpdesk.Agente.CrossCutting.Services;
using Talsaria.Helpdesk.Agente.CrossCutting.SilentInstall;
using Talsaria.Helpdesk.Agente.CrossCutting.SoftwareOptions;
using Talsaria.Helpdesk.Agente.CrossCutting.TeamViewer;
using Talsaria.Helpdesk.Agente.CrossCutting.Time;
using Talsaria.Helpdesk.Agente.CrossCutting.Token;
using Talsaria.Helpdesk.Agente.CrossCutting.UserInfo;
using Talsaria.Helpdesk.Agente.CrossCutting.WebSite;
using Talsaria.Helpdesk.Agente.CrossCutting.WebSocket;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Data.Utils;

namespace Talsaria.Helpdesk.Agente.ServiceCore;

/// <summary>
/// The agent's service: it reads appsettings.json and keeps its SQLite file in the working
/// directory.
/// </summary>
public partial class Program
{
    public static async Task<int> Main(string[] args)
    {
        var environment = Environment.GetEnvironmentVariable("DOTNET_ENVIRONMENT") ?? Environments.Production;
        IHostConfiguration hostConfiguration = new SerilogHostConfiguration(new ConfigurationBuilder());
        var configuration = hostConfiguration.GetConfiguration(environment);

        // The web stack runs on Windows and macOS only (WebApplicationExtensions).
        var builder = RuntimeInformation.IsOSPlatform(OSPlatform.Windows) || RuntimeInformation.IsOSPlatform(OSPlatform.OSX)
            ? SerilogWebApplicationServiceHostBuilder.CreateHostBuilder(hostConfiguration, environment, args)
            : SerilogServiceHostBuilder.CreateHostBuilder(hostConfiguration, environment, "", args);

        try
        {
            using var host = new EntryPoint(builder)
                .BuildHost(services => AddServices(services, configuration))
                .ConfigureWebExtensions();

            return await RunAsync(host, args);
        }
        finally
        {
            // The hosts leave the global logger open (UseSerilog without dispose).
            await Log.CloseAndFlushAsync();
        }
    }

    /// <summary>
    /// The 002 registrations.
    /// </summary>
    public static void AddServices(IServiceCollection services, IConfiguration configuration)
    {
        services.AddDbContext(configuration)
            .AddDbServices()
            .AddHttpClient(configuration)
            .AddDeviceAPIFactory()
            .AddSoftwareOptionsHandler()
            .AddTokenWaiter()
            .AddTimeProvider()
            .AddIconConverter()
            .AddSoftwareInfo()
            .AddBrowserLauncher()
            .AddWebHostDependencies()
            .AddInstallationChecker()
            .AddOsInfo()
            .Configure<PipeClientConfiguration>(configuration.GetSection(nameof(PipeClientConfiguration)))
            .AddHardwareInfo()
            .AddHardwareMonitoring()
            .AddEventViewer()
            .AddMachineStateVerifier()
            .AddPowershell()
            .AddSystemServiceDependencies()
            .AddNetworkDependencies()
            .AddNetworkTest(configuration)
            .AddTeamViewerInfo()
            .AddRemoteAccess()
            .AddSilentInstall()
            .AddGatilhoHandlers()
            .AddWebSocket(configuration)
            .AddWebSocketHandlers()
            .AddJobsFacades()
            .AddJobsFromAssembly(typeof(Job).Assembly)
            .AddAutoMapper(typeof(InformacoesDispositivoProfile).Assembly);
    }

    /// <summary>
    /// Migrates the database, checks the former installation and handles the command line, then
    /// runs the host until it is stopped. The result is the exit code: 0 after a normal stop, else
    /// what the command line ended with.
    /// </summary>
    public static async Task<int> RunAsync(IHost host, string[] args)
    {
        var services = host.Services;

        using (var scope = services.CreateScope())
            await scope.ServiceProvider.GetRequiredService<TalsariaDbContext>().Database.MigrateAsync();
        services.GetRequiredService<IMigrationStatus>().IsMigrating = false;

        DBLoggerExtensions.ScopeFactory = services.GetRequiredService<IServiceScopeFactory>();

        // On Windows this takes over the former agent's data and removes it; elsewhere it does nothing.
        await services.GetRequiredService<IInstallationChecker>().CheckPreInstallDependenciesAsync();

        var exitCode = await services.GetRequiredService<ISoftwareOptionsHandler>().HandleOptionsAsync(args);

        // On Linux a token just installed with -t gives Milestones.SUCCESS, and the agent runs on.
        if (exitCode != 0 && exitCode != (int)Milestones.SUCCESS)
            return exitCode;

        using var pipeServerHost = StartPipeServer(args);
        await host.StartAsync();
        var stopping = services.GetRequiredService<IHostApplicationLifetime>().ApplicationStopping;

        // Where the token is handed over later (Windows registry, macOS), the agent waits for it.
        var tokenWaiter = services.GetRequiredService<ITokenWaiter>();
        if (await tokenWaiter.ShouldWaitTokenAsync())
        {
            var installation = await tokenWaiter.WaitTokenAsync(stopping);
            var configuracaoService = services.GetRequiredService<IConfiguracaoService>();
            await configuracaoService.UpdateTokenAsync(installation.Token);
            await configuracaoService.UpdateIdentifierAsync(installation.Identifier);
        }

        // The device profile (identifier, client, language), the personalization, the monitoring
        // settings and the inventory, once at start.
        await services.GetRequiredService<IUpdateUserInfo>().UpdateRegistrationAsync();
        await services.GetRequiredService<IUpdatePersonalizationInfo>().UpdatePersonalizationAsync();
        await services.GetRequiredService<IUpdateMonitoringConfigurationInfo>().UpdateConfigurationsAsync();
        await services.GetRequiredService<IInventoryUpdater>().UpdateInventoryAsync();

        var jobManager = services.GetRequiredService<IJobManager>();
        jobManager.AddJobsFromServiceProvider(services);
        _ = jobManager.StartJobsAsync(stopping);
        host.StartProcessSilentInstallMessages();
        var webSocketLoop = RunWebSocketLoopAsync(services, stopping);

        await host.WaitForShutdownAsync();

        await jobManager.StopAllJobsAsync();
        host.StopProcessSilentInstallMessages();
        await webSocketLoop;
        pipeServerHost?.Services.GetRequiredService<IPipeServer>().Stop();

        return 0;
    }

    /// <summary>
    /// On Linux the video cards' glxinfo and xrandr data come from the pipe server of its own
    /// host (ConsoleEntryPoint), which answers each message on TALSARIA_DISPLAY_PIPE with its
    /// handler's result as JSON (its parsers ask AddOsInfo's system info, which takes the network
    /// manager). Elsewhere there is none.
    /// </summary>
    public static IHost StartPipeServer(string[] args)
    {
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            return null;

        var host = new ConsoleEntryPoint().BuildHost(services => services.AddOsInfo().AddNetworkDependencies().AddPipeServerDependencies(), args);
        var pipeServer = host.Services.GetRequiredService<IPipeServer>();
        var processor = host.Services.GetRequiredService<IPipeMessageProcessor>();
        pipeServer.MessageReceived += message => pipeServer.Write(JsonSerializer.SerializeToUtf8Bytes(processor.ProcessAsync(message).GetAwaiter().GetResult()));
        _ = pipeServer.StartAsync("TALSARIA_DISPLAY_PIPE");
        return host;
    }
}
