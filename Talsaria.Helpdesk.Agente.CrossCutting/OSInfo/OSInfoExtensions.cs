/*
 * Registers the agent's services in a Microsoft.Extensions.DependencyInjection container, choosing
 * the implementations by the operating system the process runs on. AddOsInfo first adds four
 * shared singletons. It then checks the platform once and fills in exactly one branch: Windows,
 * Linux or macOS. On any other platform only the shared services are present. Inside the Windows
 * branch, the Winget adapter also depends on whether the process is interactive, and two factory
 * delegates build composite objects from parts resolved out of the same container.
 * AddPipeServerDependencies is independent of the platform check, and both methods return the
 * collection they were given so calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using System;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Talsaria.Helpdesk.Agente.Application.Installation;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces.Legacy;
using Talsaria.Helpdesk.Agente.Infrastructure.Files;
using Talsaria.Helpdesk.Agente.Application.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Application.SilentInstall;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Routes;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Infrastructure.Installation;
using Talsaria.Helpdesk.Agente.Infrastructure.Installation.Handlers;
using Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Infrastructure.Routes;
using Talsaria.Helpdesk.Agente.Infrastructure.OSInfo;
using Talsaria.Helpdesk.Agente.Infrastructure.Software;
using Talsaria.Helpdesk.Agente.Infrastructure.Scripts;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using System.IO.Abstractions;
using IFileVersionInfo = Talsaria.Helpdesk.Agente.Application.Interfaces.File.IFileVersionInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Impersonation;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Registry;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Token;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Winget;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Execution;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.SerialDecoder;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Uninstall;
using Talsaria.Helpdesk.Agente.Infrastructure.Hardware;
using Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Infrastructure.Helpers;
using Talsaria.Helpdesk.Agente.Infrastructure.Impersonation;
using Talsaria.Helpdesk.Agente.Infrastructure.Network;
using Talsaria.Helpdesk.Agente.Infrastructure.Pipes;
using Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.InstalledSoftware.MAC;
using Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.SerialDecoder;
using Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.Uninstall;
using Talsaria.Helpdesk.Agente.Infrastructure.Update;
using Talsaria.Helpdesk.Agente.Infrastructure.Windows;
using Talsaria.Helpdesk.Agente.Infrastructure.Winget;
using Talsaria.Helpdesk.Agente.Application.SilentInstall.Winget;
using Talsaria.Helpdesk.Agente.Application.Software;
using Talsaria.Helpdesk.Agente.Application.Token;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Software;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Pipes;
using Talsaria.Helpdesk.Agente.Application.Pipes;
using Talsaria.Helpdesk.Agente.Application.Pipes.Handlers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Scripts;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Update;

namespace Talsaria.Helpdesk.Agente.CrossCutting.OSInfo
{
    /// <summary>
    /// The class contains only container wiring and no logic, and the attribute tells code coverage
    /// tools to leave it out of their reports.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class OSInfoExtensions
    {
        /// <summary>
        /// Mutates the passed collection in place. With this container, resolving a single service
        /// returns the last registration for its interface, while IEnumerable resolution returns
        /// all of them. Registering the same interface again after calling this method therefore
        /// replaces it for single resolution but not for GetServices.
        /// </summary>
        public static IServiceCollection AddOsInfo(this IServiceCollection services)
        {
            // These four are registered before the platform branch, so they exist on every
            // platform. The Linux orchestrator factory below resolves IFileSearcher from here.
            services.AddSingleton<IFileSystem, FileSystem>();
            services.AddSingleton<IFileVersionInfo, FileVersionInfo>();
            services.AddSingleton<IProcessHelper, ProcessHelper>();
            services.AddSingleton<IFileSearcher, PathFileSearcher>();

            // The else-if chain makes the branches exclusive. The check runs at registration time,
            // so the container holds only the first matching platform's types.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // These two separate AddSingleton calls create two independent singleton
                // registrations. ICurrentProcess and IWindowsCurrentProcess therefore resolve to
                // two different WindowsCurrentProcess instances, not one shared object.
                services.AddSingleton<ICurrentProcess, WindowsCurrentProcess>();
                services.AddSingleton<IWindowsCurrentProcess, WindowsCurrentProcess>();
                services.AddSingleton<IProcessExecutionMonitor, WindowsProcessExecutionMonitor>();
                services.AddSingleton<IApplicationLoader, ApplicationLoader>();
                services.AddSingleton<IWindowsKeyDecoder, WindowsKeyDecoder>();
                services.AddSingleton<IWindowsRegistry, WindowsRegistry>();
                services.AddSingleton<IWindowsImpersonate, WindowsImpersonate>();
                services.AddSingleton<ICurrentUserRegistry, CurrentUserRegistry>();
                services.AddSingleton<IRegistryMonitor, SoftwareRegistryMonitor>();
                services.AddSingleton<ISoftwareConfigurationRegistryMonitor, SoftwareConfigurationRegistryMonitor>();
                services.AddSingleton<IWMI, WMI>();
                services.AddSingleton<IWingetOperations, WingetOperations>();

                // Environment.UserInteractive is false when the process has no user interface, as
                // with a Windows service. IRegistryTokenRestorer is registered only in that
                // non-interactive case, so a type that needs it can be resolved only when the
                // agent is not interactive.
                if (Environment.UserInteractive)
                {
                    services.AddSingleton<IWingetPackageManagerAdapter, WingetApplicationPackageManagerAdapter>();
                }
                else
                {
                    services.AddSingleton<IRegistryTokenRestorer, WindowsRegistryTokenRestorer>();
                    services.AddSingleton<IWingetPackageManagerAdapter, WingetServicePackageManagerAdapter>();
                }

                services.AddSingleton<ISystemInfo, WindowsSystemInfo>();
                services.AddSingleton<IMotherBoardInfo, WindowsMotherBoardInfo>();
                services.AddSingleton<IWindowsMetroApplicationListener, WindowsMetroApplicationListener>();
                services.AddSingleton<IInstalledSoftware, WindowsInstalledSoftware>();
                // The handlers are registered by their concrete types so the factory below can
                // fetch them with GetRequiredService. Because they are transient, every converter
                // receives its own fresh handler instances.
                services.AddTransient<LegacyAlertsExecutionEntityConverterHandler>();
                services.AddTransient<LegacyEventViewerEntityConverterHandler>();
                services.AddTransient<LegacyLastProcessExecutionEntityConverterHandler>();
                services.AddTransient<LegacyLogsExecutionEntityConverterHandler>();
                services.AddTransient<WindowsLegacyConfigurationEntityConverterHandler>();

                // The factory runs on every resolution because the registration is transient, so
                // each consumer gets a newly built LegacySoftwareConverter. GetRequiredService
                // throws InvalidOperationException if ITalsariaLegacyService or any handler lacks
                // a registration. Handlers are added in this fixed order. A new handler needs both
                // a registration above and an AddHandler call here.
                services.AddTransient<ILegacySoftwareConverter>(s =>
                {
                    var converter = new LegacySoftwareConverter(s.GetRequiredService<ITalsariaLegacyService>());
                    converter.AddHandler(s.GetRequiredService<LegacyAlertsExecutionEntityConverterHandler>());
                    converter.AddHandler(s.GetRequiredService<LegacyEventViewerEntityConverterHandler>());
                    converter.AddHandler(s.GetRequiredService<LegacyLastProcessExecutionEntityConverterHandler>());
                    converter.AddHandler(s.GetRequiredService<LegacyLogsExecutionEntityConverterHandler>());
                    converter.AddHandler(s.GetRequiredService<WindowsLegacyConfigurationEntityConverterHandler>());
                    return converter;
                });
                
                services.AddSingleton<ILegacySoftwareFinalizer, WindowsLegacySoftwareFinalizer>();
                services.AddSingleton<IPackageManagerOutputParser, PackageManagerOutputParser>();
                // The rest of the Windows branch consists of plain singletons. The container
                // builds each one on first request and reuses it for the lifetime of the root
                // provider, resolving constructor parameters from the registrations in this
                // method.
                services.AddSingleton<IDotnetFrameworkVersion, DotnetFrameworkVersion>();
                services.AddSingleton<IWindowsDefenderInformation, WindowsDefenderInformation>();
                services.AddSingleton<IMicrosoftDigitalProductIdDecoder, MicrosoftDigitalProductIdDecoder>();
                services.AddSingleton<IOfficeSerialDecoder, OfficeSerialDecoder>();
                services.AddSingleton<IWindowsSerialDecoder, WindowsSerialDecoder>();
                services.AddSingleton<ISerialConfigFile, WindowsSerialConfigFile>();
                services.AddSingleton<IDesktopIconRemover, WindowsDesktopIconRemover>();
                services.AddSingleton<IWindowsSoftwareUninstaller, WindowsSoftwareUninstaller>();
                services.AddSingleton<IAgentUninstaller, WindowsAgentUninstaller>();
                services.AddSingleton<IAgentUpdate, WindowsAgentUpdate>();
                services.AddSingleton<IWindowsScriptToolInfo, WindowsScriptToolInfo>();
                services.AddSingleton<IScriptRunner, WindowsScriptRunner>();
                services.AddSingleton<IVideoCardVendorRecognizer, WindowsVideoCardVendorRecognizer>();
                services.AddSingleton<IVideoCardInformationCollector, WindowsVideoCardInformationCollector>();
                services.AddSingleton<IAdminServiceProcessHelper, AdminServiceProcessHelper>();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                // All four ISoftwarePackageManager registrations are kept. GetServices returns
                // them in registration order (dpkg, snap, rpm, flatpak). A plain
                // GetRequiredService<ISoftwarePackageManager> would return only the Flatpak one,
                // because it is registered last.
                services.AddSingleton<IProcessExecutionMonitor, LinuxProcessExecutionMonitor>();
                services.AddSingleton<ISoftwarePackageManager, DpkgSoftwarePackageManager>();
                services.AddSingleton<ISoftwarePackageManager, SnapSoftwarePackageManager>();
                services.AddSingleton<ISoftwarePackageManager, RpmSoftwarePackageManager>();
                services.AddSingleton<ISoftwarePackageManager, FlatpakSoftwarePackageManager>();

                // As a singleton factory, this delegate runs once, on the first request for the
                // orchestrator. It needs IFileSearcher from the shared registrations and a
                // registered logging system for ILogger<T>, otherwise GetRequiredService throws.
                // The package managers are themselves singletons, so the orchestrator holds the
                // same instances any other consumer would receive.
                services.AddSingleton<ISoftwarePackageManagerOrchestrator>(s =>
                {
                    var logger = s.GetRequiredService<ILogger<SoftwarePackageManagerOrchestrator>>();
                    var orchestrator = new SoftwarePackageManagerOrchestrator(s.GetRequiredService<IFileSearcher>(), logger);
                    var packageManagers = s.GetServices<ISoftwarePackageManager>();
                    foreach (var packageManager in packageManagers)
                    {
                        orchestrator.AddSoftwarePackageManager(packageManager);
                    }
                    return orchestrator;
                });

                services.AddSingleton<ILinuxRouteParser, LinuxRouteParser>();
                services.AddSingleton<ICurrentProcess, LinuxCurrentProcess>();
                services.AddSingleton<ISystemInfo, LinuxSystemInfo>();
                services.AddSingleton<IMotherBoardInfo, LinuxMotherBoardInfo>();
                services.AddSingleton<IInstalledSoftware, LinuxInstalledSoftware>(); 
                services.AddSingleton<ILinuxOSManufacturerDiscoverer, LinuxOSManufacturerDiscoverer>();
                services.AddSingleton<IAgentUpdate, LinuxAgentUpdate>();
                // Linux and macOS register NoWingetPackageManagerAdapter. This means
                // IWingetPackageManagerAdapter resolves on all three supported platforms, and
                // consumers need no platform check before asking for it.
                services.AddSingleton<IWingetPackageManagerAdapter, NoWingetPackageManagerAdapter>();
                services.AddSingleton<IModInfoParser, ModInfoParser>();
                services.AddSingleton<ILshwDisplayParser, LshwDisplayParser>();
                services.AddSingleton<IScriptRunner, LinuxScriptRunner>();
                // AddPipeServerDependencies also registers IGlxInfoParser and IXRandrParser. If
                // both methods run on one Linux container, each of those interfaces has two
                // registrations, and single resolution returns whichever was added later.
                services.AddSingleton<IPipeClient, PipeClient>();
                services.AddSingleton<ILspciVideoParser, LspciVideoParser>();
                services.AddSingleton<IGlxInfoParser, GlxInfoParser>();
                services.AddSingleton<IXRandrParser, XRandrParser>();
                services.AddSingleton<IVideoCardInformationCollector, LinuxVideoCardPipeInformationCollector>();
                services.AddSingleton<IAgentUninstaller, LinuxAgentUninstaller>();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                // Every macOS registration is a singleton without a factory delegate, so the
                // container itself chooses constructors and supplies their parameters from what is
                // registered here and in the shared block.
                services.AddSingleton<IMACApplicationDataTypeParser, MACApplicationDataTypeParser>();
                services.AddSingleton<IInstalledSoftware, MACInstalledSoftware>();
                services.AddSingleton<IMotherBoardInfo, MACMotherBoardInfo>();              
                services.AddSingleton<IMACRouteParser, MACRouteParser>();
                services.AddSingleton<IMACNetworkSetupParser, MACNetworkSetupParser>();
                services.AddSingleton<ICurrentProcess, MACCurrentProcess>();
                services.AddSingleton<ISystemInfo, MACSystemInfo>();
                services.AddSingleton<IMACVideoDisplayDataTypeParser, MACVideoDisplayDataTypeParser>();
                services.AddSingleton<IMACExtensionsDataTypeParser, MACExtensionsDataTypeParser>();
                services.AddSingleton<IMACDisplayPlacerResolutionParser, MACDisplayPlacerResolutionParser>();
                services.AddSingleton<IVideoCardInformationCollector, MACVideoCardInformationCollector>();
                services.AddSingleton<IWingetPackageManagerAdapter, NoWingetPackageManagerAdapter>();
                services.AddSingleton<IScriptRunner, MACScriptRunner>();
                services.AddSingleton<IProcessExecutionMonitor, MACProcessExecutionMonitor>();
                services.AddSingleton<IMACSwVersParser, MACSwVersParser>();
                services.AddSingleton<IMACInstallHistoryDataTypeParser, MACInstallHistoryDataTypeParser>();
                services.AddSingleton<IMACHardwareDataTypeParser, MACHardwareDataTypeParser>();
                services.AddSingleton<IMACMemoryDataTypeParser, MACMemoryDataTypeParser>();
                services.AddSingleton<IMACVmStatParser, MACVmStatParser>();
                services.AddSingleton<IMACDiskUtilInfoParser, MACDiskUtilInfoParser>();
                services.AddSingleton<IMACStorageDataTypeParser, MACStorageDataTypeParser>();
                services.AddSingleton<IMACStorageInfoCalculator, MACStorageInfoCalculator>();
                // This branch registers IAgentUninstaller but not IAgentUpdate. Services that
                // depend on IAgentUpdate resolve on macOS only if that interface is registered
                // somewhere outside this method.
                services.AddSingleton<IAgentUninstaller, MACAgentUninstaller>();

            }

            // Returns the same collection instance it received, which allows builder-style
            // chaining such as services.AddOsInfo().AddPipeServerDependencies().
            return services;
        }

        /// <summary>
        /// Unlike AddOsInfo, this method has no platform check, so it adds the same six
        /// registrations on any operating system where it is called.
        /// </summary>
        public static IServiceCollection AddPipeServerDependencies(this IServiceCollection services)
        {
            services.AddSingleton<IGlxInfoParser, GlxInfoParser>();
            services.AddSingleton<IXRandrParser, XRandrParser>();
            // The two message handlers are registered only under their concrete types. They can be
            // resolved by class name, not through an interface or as a collection of handlers.
            services.AddSingleton<GlxPipeMessageHandler>();
            services.AddSingleton<XRandrPipeMessageHandler>();
            services.AddSingleton<IPipeMessageProcessor, VideoCardPipeMessageProcessor>();
            // PipeServer is a singleton, so the container builds a single instance on first
            // request and returns it for the life of the root provider.
            services.AddSingleton<IPipeServer, PipeServer>();

            return services;
        }

    }
}
