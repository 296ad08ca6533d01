using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Memory
{
    /// <summary>
    /// Pairs TryCollectAsync, which returns a bool, with a settable MinimumInterval and a nullable
    /// LastTimeCollected.
    /// </summary>
    public interface IGCManager
    {
        TimeSpan MinimumInterval { get; set; }
        DateTime? LastTimeCollected { get; }
        Task<bool> TryCollectAsync();
    }
}
