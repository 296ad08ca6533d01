using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Scripts;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.IO.Abstractions;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Scripts;

/// <summary>
/// Writes the task's script to a file in the agent's folder, runs it with the platform's tool and
/// deletes the file afterwards; the platform classes pick the tool, its arguments and the file
/// extension.
/// </summary>
public abstract class BaseScriptRunner : IScriptRunner
{
    private readonly ICurrentProcess _currentProcess;
    private readonly IFileSystem _fileSystem;
    private readonly ILogger _logger;

    protected BaseScriptRunner(ICurrentProcess currentProcess, IFileSystem fileSystem, ILogger logger)
    {
        ArgumentNullException.ThrowIfNull(currentProcess, nameof(currentProcess));
        ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));
        _currentProcess = currentProcess;
        _fileSystem = fileSystem;
        _logger = logger;
    }

    /// <summary>
    /// A run that times out has no status code; one that cannot start gives the exception's
    /// message as its error.
    /// </summary>
    public ValueTask<IScriptResult> RunAsync(TarefaAgendada tarefa, int timeout = 60000)
    {
        ArgumentNullException.ThrowIfNull(tarefa, nameof(tarefa));

        var extension = tarefa.TipoScript;
        // One file per task, so two tasks running at once do not overwrite each other's script.
        var path = _fileSystem.Path.Combine(_currentProcess.RootDirectory, $"tarefa_{tarefa.Id}.{GetScriptExtension(extension)}");
        _fileSystem.File.WriteAllText(path, tarefa.Script.Replace("\n", Environment.NewLine));

        IScriptResult result;
        try
        {
            var finished = LaunchProcess(GetToolName(extension), GetArgs(extension, path), timeout, out var output, out var error, out var exitCode);
            result = new ScriptResult(output, error, finished ? exitCode : null);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_FAILED_EXECUTE_SCRIPT);
            result = new ScriptResult(string.Empty, ex.Message, null);
        }
        finally
        {
            _fileSystem.File.Delete(path);
        }

        return ValueTask.FromResult(result);
    }

    protected abstract string GetArgs(TipoExtensaoScript extension, string path);

    protected abstract string GetScriptExtension(TipoExtensaoScript extension);

    protected abstract string GetToolName(TipoExtensaoScript extension);

    protected abstract bool LaunchProcess(string toolName, string args, int timeout, out string output, out string error, out int exitCode);
}
