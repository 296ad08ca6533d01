using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Management.Automation.Host;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Powershell;

/// <summary>
/// Host of a session's runspace; its user interface talks to the session's WebSocket.
/// </summary>
[SupportedOSPlatform("Windows")]
[ExcludeFromCodeCoverage]
public class PowershellHost : PSHost
{
    private readonly PowershellHostUserInterface _userInterface;

    public PowershellHost(PowershellSession session)
    {
        _userInterface = new PowershellHostUserInterface(session);
    }

    public override string Name => "Talsaria.Helpdesk.Agente";

    public override Version Version => typeof(PowershellHost).Assembly.GetName().Version;

    public override Guid InstanceId { get; } = Guid.NewGuid();

    public override PSHostUserInterface UI => _userInterface;

    public override CultureInfo CurrentCulture => CultureInfo.CurrentCulture;

    public override CultureInfo CurrentUICulture => CultureInfo.CurrentUICulture;

    /// <summary>
    /// "exit" is handled by the session before it reaches the runspace.
    /// </summary>
    public override void SetShouldExit(int exitCode)
    {
    }

    public override void EnterNestedPrompt() => throw new NotSupportedException();

    public override void ExitNestedPrompt() => throw new NotSupportedException();

    public override void NotifyBeginApplication()
    {
    }

    public override void NotifyEndApplication()
    {
    }
}
