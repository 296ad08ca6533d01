using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Memory;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Memory;

/// <summary>
/// Collects at most once per MinimumInterval (ten minutes by default).
/// </summary>
public class DefaultGCManager : IGCManager
{
    private readonly IGC _gc;
    private readonly ILogger<DefaultGCManager> _logger;
    private readonly SemaphoreSlim _lock = new SemaphoreSlim(1);

    public DefaultGCManager(IGC gc, ILogger<DefaultGCManager> logger)
    {
        ArgumentNullException.ThrowIfNull(gc);
        ArgumentNullException.ThrowIfNull(logger);

        _gc = gc;
        _logger = logger;
    }

    public TimeSpan MinimumInterval { get; set; } = TimeSpan.FromMinutes(10);

    public DateTime? LastTimeCollected { get; private set; }

    public async Task<bool> TryCollectAsync()
    {
        // Callers that arrive while a collection runs find the new time and return false.
        await _lock.WaitAsync();
        try
        {
            if (LastTimeCollected.HasValue && DateTime.Now - LastTimeCollected.Value < MinimumInterval)
                return false;

            _logger.LogDebug(Resources.MSG_RUNNING_GARBAGE_COLLECTOR);
            _gc.Collect();
            LastTimeCollected = DateTime.Now;

            return true;
        }
        finally
        {
            _lock.Release();
        }
    }
}
