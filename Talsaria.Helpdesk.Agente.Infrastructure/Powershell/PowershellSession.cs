using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Management.Automation;
using System.Management.Automation.Language;
using System.Management.Automation.Runspaces;
using System.Net.WebSockets;
using System.Runtime.Versioning;
using System.Text;
using System.Text.Json;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Application.Powershell.Commands;
using Talsaria.Helpdesk.Agente.Application.Powershell.DTOs;
using Talsaria.Helpdesk.Agente.Application.Powershell.Enums;
using Talsaria.Helpdesk.Agente.Application.Powershell.Exceptions;
using Talsaria.Helpdesk.Agente.Application.Powershell.Interfaces;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Powershell;

/// <summary>
/// A PowerShell runspace driven over a WebSocket: each RunCommand runs in the runspace, whose
/// host sends every output, prompt and error back as a command, and a Finished command ends each
/// run. Commands run one at a time, in the order received.
/// </summary>
[SupportedOSPlatform("Windows")]
[ExcludeFromCodeCoverage]
public class PowershellSession : IPowershellSession
{
    private const string EXIT_COMMAND = "exit";

    private readonly IEventWebSocketClient _webSocket;
    private readonly ILogger<PowershellSession> _logger;
    private readonly ConcurrentDictionary<Guid, TaskCompletionSource<string>> _pendingResponses = new ConcurrentDictionary<Guid, TaskCompletionSource<string>>();
    private readonly SemaphoreSlim _runLock = new SemaphoreSlim(1);
    private readonly CancellationTokenSource _disposed = new CancellationTokenSource();
    private Runspace _runspace;
    private System.Management.Automation.PowerShell _running;
    private Timer _inactivityTimer;
    private string _serverUri;
    private int _maxReconnectionAttempts;

    public PowershellSession(IEventWebSocketClient webSocket, ILogger<PowershellSession> logger)
    {
        ArgumentNullException.ThrowIfNull(webSocket);
        ArgumentNullException.ThrowIfNull(logger);

        _webSocket = webSocket;
        _logger = logger;
    }

    public string Token { get; set; }

    public int InputTimeout { get; set; }

    public event EventHandler ReceivedExitCommand;

    public event EventHandler MaxReconnectionReached;

    /// <summary>
    /// Id of the RunCommand being run; the host's output goes under it.
    /// </summary>
    internal Guid CurrentCommandId { get; private set; } = Guid.NewGuid();

    public async Task StartAsync(string serverUri, int maxReconnectionAttempts)
    {
        _serverUri = serverUri;
        _maxReconnectionAttempts = maxReconnectionAttempts;

        try
        {
            _logger.LogDebug(Resources.MSG_POWERSHELL_CREATE_ADAPTER, Token);
            _runspace = RunspaceFactory.CreateRunspace(new PowershellHost(this));
            _runspace.Open();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_ERROR_OPEN_POWERSHELL_RUNSPACE, Token);
            throw;
        }

        _webSocket.ReceiveText += WebSocket_ReceiveText;
        _webSocket.Disconnected += WebSocket_Disconnected;

        if (!await ConnectAsync())
        {
            MaxReconnectionReached?.Invoke(this, EventArgs.Empty);
            return;
        }

        RestartInactivityTimer();

        await SendAsync(new PowershellCurrentDirectoryCommand(CurrentCommandId) { CurrentDirectory = GetCurrentDirectory() });
    }

    /// <summary>
    /// Sends the command as JSON of its own type, so each subclass keeps its fields.
    /// </summary>
    internal async Task SendAsync(PowershellCommand command)
    {
        var json = JsonSerializer.Serialize(command, command.GetType());
        _logger.LogDebug(Resources.MSG_POWERSHELL_COMMAND_SENDED, command.CommandType);
        await _webSocket.SendTextAsync(json, Encoding.UTF8);
    }

    /// <summary>
    /// Sends a prompt and waits for the answer with its id. Past InputTimeout seconds the user is
    /// told and the run is stopped with a timeout.
    /// </summary>
    internal string Request(PowershellCommand command)
    {
        var response = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
        _pendingResponses[command.CommandId] = response;

        try
        {
            SendAsync(command).GetAwaiter().GetResult();

            var timeout = InputTimeout > 0 ? TimeSpan.FromSeconds(InputTimeout) : Timeout.InfiniteTimeSpan;

            if (!response.Task.Wait(timeout, _disposed.Token))
            {
                SendAsync(new PowershellReadTimeoutCommand(command.CommandId)).GetAwaiter().GetResult();
                throw new PowershellCommandTimeoutException(Resources.MSG_CANCELLED_INPUT);
            }

            return response.Task.Result;
        }
        catch (OperationCanceledException)
        {
            throw new PowershellCommandCancelledException(Resources.MSG_CANCELLING_POWERSHELL_COMMAND);
        }
        finally
        {
            _pendingResponses.TryRemove(command.CommandId, out _);
        }
    }

    private async Task<bool> ConnectAsync()
    {
        // The first connection counts as one attempt; at least one is always made.
        for (int attempt = 0; attempt < Math.Max(1, _maxReconnectionAttempts) && !_disposed.IsCancellationRequested; attempt++)
        {
            _logger.LogInformation(Resources.MSG_TRYING_CONNECT_POWERSHELL_WEBSOCKET, _serverUri, attempt + 1);

            if (await _webSocket.ConnectAsync(_serverUri) == WebSocketState.Open)
            {
                _logger.LogInformation(Resources.MSG_POWERSHELL_WEBSOCKET_CONNECTED, Token);
                return true;
            }

            await Task.Delay(TimeSpan.FromSeconds(1));
        }

        return false;
    }

    private async void WebSocket_Disconnected(object sender, EventArgs e)
    {
        _logger.LogInformation(Resources.MSG_POWERSHELL_WEBSOCKET_DISCONNECTED, Token);

        if (_disposed.IsCancellationRequested)
            return;

        if (!await ConnectAsync())
        {
            MaxReconnectionReached?.Invoke(this, EventArgs.Empty);
        }
    }

    private void WebSocket_ReceiveText(object sender, string message)
    {
        RestartInactivityTimer();

        try
        {
            var command = JsonSerializer.Deserialize<PowershellCommandDTO>(message);
            _logger.LogDebug(Resources.MSG_POWERSHELL_COMMAND_RECEIVED, command.CommandType);

            switch (command.CommandType)
            {
                case PowershellCommandType.RunCommand:
                    var run = JsonSerializer.Deserialize<PowershellRunCommandDTO>(message);
                    _ = Task.Run(() => RunAsync(run));
                    break;
                case PowershellCommandType.ReadLineResponse:
                    Answer(command.CommandId, JsonSerializer.Deserialize<PowershellReadLineResponseCommandDTO>(message).Input);
                    break;
                case PowershellCommandType.CredentialResponse:
                    Answer(command.CommandId, message);
                    break;
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_ERROR_POWERSHELL_CONNECTION, Token);
        }
    }

    private void Answer(Guid commandId, string answer)
    {
        if (_pendingResponses.TryGetValue(commandId, out var response))
        {
            response.TrySetResult(answer);
        }
    }

    private async Task RunAsync(PowershellRunCommandDTO run)
    {
        if (string.Equals(run.Command?.Trim(), EXIT_COMMAND, StringComparison.OrdinalIgnoreCase))
        {
            ReceivedExitCommand?.Invoke(this, EventArgs.Empty);
            return;
        }

        await _runLock.WaitAsync();
        try
        {
            CurrentCommandId = run.CommandId;

            if (HasExternalCommand(run.Command))
            {
                await SendAsync(new PowershellInvalidOperationCommand(run.CommandId, PowershellCommandErrorType.ExternalCommandNotAllowed));
                return;
            }

            using var powershell = System.Management.Automation.PowerShell.Create();
            powershell.Runspace = _runspace;
            // Out-Default formats the objects through the host, as a console shows them.
            powershell.AddScript(run.Command).AddCommand("Out-Default");
            powershell.Streams.Error.DataAdded += (sender, e) =>
                SendAsync(ToErrorCommand(((PSDataCollection<ErrorRecord>)sender)[e.Index])).GetAwaiter().GetResult();

            _running = powershell;

            try
            {
                await powershell.InvokeAsync();
            }
            catch (RuntimeException ex) when (ex.InnerException is PowershellCustomException custom)
            {
                await SendAsync(new PowershellInvalidOperationCommand(run.CommandId, custom is PowershellCommandTimeoutException ? PowershellCommandErrorType.Timeout : PowershellCommandErrorType.Cancelled));
            }
            catch (PipelineStoppedException)
            {
                await SendAsync(new PowershellInvalidOperationCommand(run.CommandId, PowershellCommandErrorType.Cancelled));
            }
            catch (RuntimeException ex)
            {
                await SendAsync(ToErrorCommand(ex.ErrorRecord));
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_ERROR_POWERSHELL_CONNECTION, Token);
        }
        finally
        {
            _running = null;
            await SendFinishedAsync(run.CommandId);
            _runLock.Release();
        }
    }

    private async Task SendFinishedAsync(Guid commandId)
    {
        try
        {
            await SendAsync(new PowershellFinishedCommand(commandId) { CurrentDirectory = GetCurrentDirectory() });
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_ERROR_POWERSHELL_CONNECTION, Token);
        }
    }

    /// <summary>
    /// A program outside PowerShell (an .exe, a .bat) would wait on a console the session does not
    /// have, so a script naming one is refused before it runs.
    /// </summary>
    private bool HasExternalCommand(string script)
    {
        var ast = Parser.ParseInput(script ?? string.Empty, out _, out _);

        foreach (CommandAst command in ast.FindAll(x => x is CommandAst, true))
        {
            var name = command.GetCommandName();

            if (string.IsNullOrEmpty(name))
                continue;

            using var powershell = System.Management.Automation.PowerShell.Create();
            powershell.Runspace = _runspace;
            var found = powershell.AddCommand("Get-Command").AddParameter("Name", name).AddParameter("ErrorAction", "SilentlyContinue").Invoke<CommandInfo>();

            if (found.Count > 0 && found.All(x => x.CommandType == CommandTypes.Application || x.CommandType == CommandTypes.ExternalScript))
            {
                _logger.LogWarning(Resources.MSG_EXTERNAL_COMMAND_BLOCKED, name);
                return true;
            }
        }

        return false;
    }

    private string GetCurrentDirectory()
        => _runspace?.SessionStateProxy.Path.CurrentLocation.Path;

    private PowershellErrorCommand ToErrorCommand(ErrorRecord errorRecord)
        => new PowershellErrorCommand(CurrentCommandId)
        {
            Message = errorRecord.ToString(),
            CategoryInfo = errorRecord.CategoryInfo?.ToString(),
            FullyQualifiedErrorId = errorRecord.FullyQualifiedErrorId,
            InvocationName = errorRecord.InvocationInfo?.InvocationName,
            PositionMessage = errorRecord.InvocationInfo?.PositionMessage
        };

    /// <summary>
    /// With no command for InputTimeout seconds the session ends as if exit was typed.
    /// </summary>
    private void RestartInactivityTimer()
    {
        if (InputTimeout <= 0)
            return;

        _inactivityTimer?.Dispose();
        _inactivityTimer = new Timer(_ => ReceivedExitCommand?.Invoke(this, EventArgs.Empty), null, TimeSpan.FromSeconds(InputTimeout), Timeout.InfiniteTimeSpan);
    }

    public void Dispose()
    {
        if (_disposed.IsCancellationRequested)
            return;

        _disposed.Cancel();
        _inactivityTimer?.Dispose();

        try
        {
            _running?.Stop();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_CANCELLING_POWERSHELL_COMMAND);
        }

        _webSocket.ReceiveText -= WebSocket_ReceiveText;
        _webSocket.Disconnected -= WebSocket_Disconnected;
        _webSocket.DisconnectAsync().GetAwaiter().GetResult();
        _runspace?.Dispose();
        GC.SuppressFinalize(this);
    }
}
