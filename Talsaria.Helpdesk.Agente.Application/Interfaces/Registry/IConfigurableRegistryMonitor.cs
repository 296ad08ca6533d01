/*
 * Extends IRegistryMonitor with a settable Is32BitRegistry flag.
 */
namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Registry
{
    public interface IConfigurableRegistryMonitor : IRegistryMonitor
    {
        bool Is32BitRegistry { get; set; }
    }
}
