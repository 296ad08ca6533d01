/*
 * Reads a value of type T by key path and value name.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Registry
{
    public interface ICurrentUserRegistry
    {
        T GetValue<T>(string keyPath, string keyName);
    }
}
