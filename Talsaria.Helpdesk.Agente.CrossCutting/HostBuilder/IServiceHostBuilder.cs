using Microsoft.Extensions.Hosting;

namespace Talsaria.Helpdesk.Agente.CrossCutting.HostBuilder
{
    /// <summary>
    /// Last stage of the host: building it.
    /// </summary>
    public interface IServiceHostBuilder
    {
        IHost Build();
    }
}
