/*
 * Builds the agent host by asking the injected IOperatingSystemHostBuilder for a platform-specific
 * builder, then adding logging to it and building. Windows uses ConfigureWindows and Linux uses
 * ConfigureSystemD. Every other platform, macOS included, uses WithoutSystemService.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Talsaria.Helpdesk.Agente.CrossCutting.HostBuilder;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Program;

public class EntryPoint
{
    private readonly IOperatingSystemHostBuilder _startBuilder;

    public EntryPoint(IOperatingSystemHostBuilder startBuilder)
    {
        ArgumentNullException.ThrowIfNull(nameof(startBuilder));
        _startBuilder = startBuilder;
    }

    /// <summary>
    /// configureServices defaults to null and is passed as given to whichever platform builder is
    /// chosen.
    /// </summary>
    public IHost BuildHost(Action<IServiceCollection> configureServices = null)
        => GetOSBuilder(configureServices)
            .AddLog()
            .Build();

    [ExcludeFromCodeCoverage]
    private IServiceHostLogBuilder GetOSBuilder(Action<IServiceCollection> configureServices)
    {
        IServiceHostLogBuilder builder;

        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            builder = _startBuilder.ConfigureWindows(configureServices);
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            builder = _startBuilder.ConfigureSystemD(configureServices);
        }
        else
        {
            // This is reached on any OS that is neither Windows nor Linux.
            builder = _startBuilder.WithoutSystemService(configureServices);
        }
        return builder;
    }
}
