using System.Diagnostics.CodeAnalysis;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Memory;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Memory;

/// <summary>
/// Leaves collection to the runtime: never collects and always returns false.
/// </summary>
[ExcludeFromCodeCoverage]
public class NoGCManager : IGCManager
{
    public TimeSpan MinimumInterval { get; set; }

    public DateTime? LastTimeCollected => null;

    public Task<bool> TryCollectAsync() => Task.FromResult(false);
}
