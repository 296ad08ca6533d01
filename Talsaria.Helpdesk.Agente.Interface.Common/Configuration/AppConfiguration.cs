using System;
using System.Configuration;

namespace Talsaria.Helpdesk.Agente.Interface.Configuration
{
    public class AppConfiguration : IConfiguration
    {
        /// <summary>
        /// A missing key gives null, so a setting of any type falls back to defaultValue.
        /// </summary>
        public T GetValue<T>(string configurationName, T defaultValue, bool throwExceptions = false)
        {
            try
            {
                var configuredValue = ConfigurationManager.AppSettings[configurationName];
                if (configuredValue == null)
                    return defaultValue;
                
                return (T)Convert.ChangeType(configuredValue, typeof(T));
            }
            catch
            {
                // Conversion and lookup failures are rethrown only when the caller asks for it.
                if (throwExceptions)
                    throw;
                
                return defaultValue;
            }
        }
    }
}
