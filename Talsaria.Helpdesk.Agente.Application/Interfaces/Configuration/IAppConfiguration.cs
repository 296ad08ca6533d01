/*
 * Declares one generic read that returns a named section as type T.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Configuration
{
    public interface IAppConfiguration
    {
        T GetSection<T>(string sectionName);
    }
}
