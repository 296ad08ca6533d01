/*
 * Reads a named configuration section and binds it to a requested type through
 * Microsoft.Extensions.Configuration.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Configuration;
using Microsoft.Extensions.Configuration;
using System;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Configuration
{
    public class AppSettingsConfiguration : IAppConfiguration
    {
        private readonly IConfiguration _configuration;

        public AppSettingsConfiguration(IConfiguration configuration)
        {
            // Rejecting null here lets GetSection use the field without checks.
            ArgumentNullException.ThrowIfNull(configuration);
            _configuration = configuration;
        }
        /// <summary>
        /// The name may be a colon-separated path such as "Parent:Child"; binding maps keys to T's
        /// properties by name, and Get&lt;T&gt; yields default(T) for a section with no values.
        /// </summary>
        public T GetSection<T>(string sectionName)
        {
            var configurationSection = _configuration.GetSection(sectionName);
            if (configurationSection == null)
            {
                return default(T);
            }
            return configurationSection.Get<T>();
        }
    }
}
