/*
 * Builds the host's layered configuration from a required base JSON file, an environment-specific
 * JSON file and environment variables, resolved against the current working directory. Derived
 * classes must supply ConfigureLog, which receives an IConfiguration such as the one
 * GetConfiguration returns.
 */
using Microsoft.Extensions.Configuration;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Configuration
{
    [ExcludeFromCodeCoverage]
    public abstract class BaseHostConfiguration : IHostConfiguration
    {
        private readonly IConfigurationBuilder _configurationBuilder;

        public abstract void ConfigureLog(IConfiguration configuration);

        public BaseHostConfiguration(IConfigurationBuilder configurationBuilder)
        {
            _configurationBuilder = configurationBuilder ?? throw new ArgumentNullException(nameof(configurationBuilder));
        }

        public IConfiguration GetConfiguration(string environment, string filePostFix = "", bool optionalJsonEnvironment = true)
        {
            // Later sources override earlier keys, so environment variables beat both files. For
            // example, environment "Production" with postfix "" reads appsettings.json, then
            // appsettings.Production.json. Only the base file is reloaded on change, and a missing
            // base file fails the build.
            return _configurationBuilder
                .SetBasePath(Directory.GetCurrentDirectory())
                .AddJsonFile($"appsettings{filePostFix}.json", optional: false, reloadOnChange: true)
                .AddJsonFile($"appsettings{filePostFix}.{environment}.json", optional: optionalJsonEnvironment)
                .AddEnvironmentVariables()
                .Build();
        }
    }
}
