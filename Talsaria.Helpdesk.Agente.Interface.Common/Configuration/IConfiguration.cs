/*
 * Contract for reading a typed setting with a fallback default.
 */
namespace Talsaria.Helpdesk.Agente.Interface.Configuration
{
    public interface IConfiguration
    {
        T GetValue<T>(string configurationName, T defaultValue, bool throwExceptions = false);
    }
}
