using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.Powershell.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Powershell;

/// <summary>
/// One session per connection id; a session removes itself when it receives exit or runs out of
/// reconnection attempts.
/// </summary>
[SupportedOSPlatform("Windows")]
[ExcludeFromCodeCoverage]
public class PowershellMultisessionManager : IPowershellMultiSessionManager
{
    private readonly ConcurrentDictionary<string, IPowershellSession> _sessions = new ConcurrentDictionary<string, IPowershellSession>();
    private readonly IPowershellSessionFactory _powershellSessionFactory;
    private readonly ILogger<PowershellMultisessionManager> _logger;

    public PowershellMultisessionManager(IPowershellSessionFactory powershellSessionFactory, ILogger<PowershellMultisessionManager> logger)
    {
        ArgumentNullException.ThrowIfNull(powershellSessionFactory);
        ArgumentNullException.ThrowIfNull(logger);

        _powershellSessionFactory = powershellSessionFactory;
        _logger = logger;
    }

    /// <summary>
    /// A connection whose id already has a session is ignored, so a repeated request keeps the
    /// running session. The session connects in the background.
    /// </summary>
    public void StartSession(PowershellConnection powershellConnection)
    {
        ArgumentNullException.ThrowIfNull(powershellConnection);

        var session = _powershellSessionFactory.CreatePowershellSession();

        if (!_sessions.TryAdd(powershellConnection.Id, session))
        {
            _logger.LogInformation(Resources.MSG_POWERSHELL_SESSION_ALREADY_RUNNING, powershellConnection.Id);
            session.Dispose();
            return;
        }

        _logger.LogInformation(Resources.MSG_POWERSHELL_START_SESSION, powershellConnection.Id);

        session.Token = powershellConnection.Id;
        session.InputTimeout = powershellConnection.InputTimeout;
        session.ReceivedExitCommand += (sender, e) => StopSession(powershellConnection.Id);
        session.MaxReconnectionReached += (sender, e) => StopSession(powershellConnection.Id);

        _ = Task.Run(async () =>
        {
            try
            {
                await session.StartAsync(powershellConnection.WebSocketAddress, powershellConnection.MaximumReconnectionAttempts);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, Resources.MSG_ERROR_POWERSHELL_CONNECTION, powershellConnection.Id);
                StopSession(powershellConnection.Id);
            }
        });
    }

    public void StopSession(string id)
    {
        if (_sessions.TryRemove(id, out var session))
        {
            _logger.LogInformation(Resources.MSG_REMOVING_POWERSHELL_SESSION, id);
            session.Dispose();
        }
    }
}
