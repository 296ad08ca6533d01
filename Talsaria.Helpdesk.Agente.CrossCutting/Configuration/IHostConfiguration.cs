using Microsoft.Extensions.Configuration;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Configuration
{
    /// <summary>
    /// Loads the host's settings and sets the log up from them.
    /// </summary>
    public interface IHostConfiguration
    {
        IConfiguration GetConfiguration(string environment, string regionName = "", bool useServerNameRegion = true);

        void ConfigureLog(IConfiguration configuration);
    }
}
