using Microsoft.Extensions.DependencyInjection;

namespace Talsaria.Helpdesk.Agente.CrossCutting.HostBuilder
{
    /// <summary>
    /// First stage of the host: the service manager it runs under.
    /// </summary>
    public interface IOperatingSystemHostBuilder
    {
        IServiceHostLogBuilder ConfigureWindows();
        IServiceHostLogBuilder ConfigureWindows(Action<IServiceCollection> configureDelegate);
        IServiceHostLogBuilder ConfigureSystemD();
        IServiceHostLogBuilder ConfigureSystemD(Action<IServiceCollection> configureDelegate);
        IServiceHostLogBuilder WithoutSystemService();
        IServiceHostLogBuilder WithoutSystemService(Action<IServiceCollection> configureDelegate);
    }
}
