/*
 * Finds job classes in an assembly by reflection, keeps those allowed on the current OS, and
 * registers each one as a transient IJob. Later, AddJobsFromServiceProvider resolves all of them
 * and hands them to a job manager. AddJobsFromAssembly must run on the service collection before
 * the provider is built. AddJobsFacades registers the facade services separately.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Job;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Application.Jobs;
using Talsaria.Helpdesk.Agente.Application.Jobs.Facade;
using Talsaria.Helpdesk.Agente.Infrastructure.Jobs;
using Talsaria.Helpdesk.Agente.Infrastructure.Timers;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Jobs;

[ExcludeFromCodeCoverage]
public static class JobExtensions
{
    private static IEnumerable<Type> AddJobTypes(IServiceCollection services, Assembly assembly)
    {
        // Lazy query: nothing is scanned until the sequence is enumerated, and the returned
        // sequence rescans the assembly each time it is enumerated.
        var notAbstractImplementations = assembly.GetTypes().Where(t => typeof(Job).IsAssignableFrom(t) && !t.IsAbstract);

        notAbstractImplementations = FilterJobsBySupportedPlatform(notAbstractImplementations);

        foreach (var type in notAbstractImplementations)
        {
            // Several registrations under IJob are allowed, and GetServices<IJob> returns one new
            // instance of each type per call.
            services.AddTransient(typeof(IJob), type);
        }

        return notAbstractImplementations;
    }

    private static IEnumerable<Type> FilterJobsBySupportedPlatform(IEnumerable<Type> types)
    {
        foreach (var type in types)
        {
            var supportedAttributes = type.GetCustomAttributes<SupportedOSPlatformAttribute>();

            // A type without the attribute is kept on every OS. A type with one or more is kept if
            // at least one of them names the current OS.
            if (supportedAttributes.Count() > 0)
            {
                if (!supportedAttributes.Any(x => IsValidOSPlatform(x.PlatformName)))
                    continue;
            }

            yield return type;
        }
    }

    private static bool IsValidOSPlatform(string platformName)
    {
        var window = IsValidPlatformAndOS(platformName, "Windows", OSPlatform.Windows);
        var linux = IsValidPlatformAndOS(platformName, "Linux", OSPlatform.Linux);
        var macos = IsValidPlatformAndOS(platformName, "MacOS", OSPlatform.OSX);

        return (window || linux || macos);
    }

    private static bool IsValidPlatformAndOS(string currentPlatform, string expectedPlatform, OSPlatform platform)
    {
        // The comparison is whole-name and case-insensitive. "linux" matches on Linux, but a name
        // such as "windows10.0" equals none of the three names, so a type marked only that way is
        // dropped.
        if (currentPlatform is not null && currentPlatform.ToLower().Equals(expectedPlatform?.ToLower()))
        {
            return RuntimeInformation.IsOSPlatform(platform);
        }

        return false;
    }

    public static IServiceCollection AddJobsFacades(this IServiceCollection serviceCollection)
    {
        serviceCollection.AddTransient<IInformInstalledSoftwaresFacade, InformInstalledSoftwaresFacade>();

        // The interface launcher and default-browser verifier are registered only on Windows.
        // Elsewhere these interfaces stay unregistered, so anything that requires them cannot be
        // resolved.
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            serviceCollection.AddSingleton<IInterfaceLauncherFacade, InterfaceLauncherFacade>();
            serviceCollection.AddTransient<IDefaultBrowserVerifierFacade, WindowsDefaultBrowserVerifierFacade>();
        }

        serviceCollection.AddTransient<IMonitoringParametersVerifier, MonitoringParametersVerifier>();
        serviceCollection.AddTransient<IScriptVerifierFacade, ScriptVerifierFacade>();
        serviceCollection.AddTransient<INetworkScannerFacade, NetworkScannerFacade>();
        serviceCollection.AddTransient<ISendLogsFacade, SendLogsFacade>();

        return serviceCollection;
    }

    public static IServiceCollection AddJobsFromAssembly(this IServiceCollection serviceCollection, Assembly assembly)
    {
        AddJobTypes(serviceCollection, assembly);

        serviceCollection.AddTransient<IAsyncTimer, AsyncTimer>();
        serviceCollection.AddTransient<IJobManager, ConfigurationFileJobManager>();

        return serviceCollection;
    }

    public static void AddJobsFromServiceProvider(this IJobManager jobManager, IServiceProvider serviceProvider)
    {
        // Every call resolves fresh transient instances, so calling this twice hands the manager a
        // second set of job objects.
        var jobs = serviceProvider.GetServices<IJob>();

        foreach (var job in jobs)
        {
            jobManager.AddJob(job);
        }
    }
}
