using Microsoft.Extensions.Configuration;
using Serilog;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Configuration
{
    [ExcludeFromCodeCoverage]
    public class SerilogHostConfiguration : BaseHostConfiguration
    {
        public SerilogHostConfiguration(IConfigurationBuilder configurationBuilder) : base(configurationBuilder)
        {
        }

        /// <summary>
        /// The global Serilog logger is built from the "Serilog" section of the settings.
        /// </summary>
        public override void ConfigureLog(IConfiguration configuration)
        {
            Log.Logger = new LoggerConfiguration()
                .ReadFrom.Configuration(configuration)
                .CreateLogger();
        }
    }
}
