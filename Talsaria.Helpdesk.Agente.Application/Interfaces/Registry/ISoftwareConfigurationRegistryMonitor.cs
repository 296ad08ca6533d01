using System;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Registry
{
    /// <summary>
    /// Disposable registry monitor that raises string events for token and identifier changes and
    /// offers TryReloadRegistry.
    /// </summary>
    public interface ISoftwareConfigurationRegistryMonitor : IRegistryMonitor, IDisposable
    {
        event Action<string> TokenChanged;
        event Action<string> IdentifierChanged;
        bool Is32BitRegistry { get; set; }
        void TryReloadRegistry();
    }
}
