using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;
using System.IO.Abstractions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Infrastructure.Helpers;
using Talsaria.Helpdesk.Agente.Infrastructure.Scripts;
using Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo;

namespace Talsaria.Helpdesk.Agente.Tests.OSInfo;

/// <summary>
/// Task scripts run by LinuxScriptRunner with the real bash, and the processes the Linux monitor
/// sees.
/// </summary>
public class ScriptRunnerTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("talsaria-scripts").FullName;

    private LinuxScriptRunner Runner()
    {
        var currentProcess = Substitute.For<ICurrentProcess>();
        currentProcess.RootDirectory.Returns(_folder);
        return new LinuxScriptRunner(currentProcess, new ProcessHelper(), new FileSystem(), NullLogger<LinuxScriptRunner>.Instance);
    }

    private static TarefaAgendada Task(string script) =>
        new TarefaAgendada(1, "Diretiva", "Tarefa", TipoDiretiva.Continuo, script, TipoExtensaoScript.sh, true);

    [Fact]
    public async Task AScriptGivesItsOutputErrorsAndExitCodeAndItsFileIsDeleted()
    {
        var result = await Runner().RunAsync(Task("echo total $((2 + 3))\necho missing disk >&2\nexit 3"));

        Assert.Equal("total 5", result.Output.Trim());
        Assert.Equal("missing disk", result.Error.Trim());
        Assert.Equal(3, result.StatusCode);
        Assert.True(result.HasError());
        Assert.Empty(Directory.GetFiles(_folder));
    }

    [Fact]
    public async Task AScriptThatOutlivesItsTimeoutHasNoExitCode()
    {
        var result = await Runner().RunAsync(Task("sleep 3\necho done"), timeout: 300);

        Assert.Null(result.StatusCode);
        Assert.True(result.HasError());
    }

    [Fact]
    public async Task TheMonitorListsRunningProcessesAndRaisesTheOnesStartedLater()
    {
        using var monitor = new LinuxProcessExecutionMonitor();
        var started = new List<string>();
        monitor.ProcessStarted += (_, e) => { lock (started) started.Add(e.Process.ProcessPath); };

        Assert.Contains(monitor.GetProcessRunning(updateCurrentProcessList: true), x => x.ProcessPath == Environment.ProcessPath);

        monitor.Start();
        using var sleep = System.Diagnostics.Process.Start("sleep", "3");
        await System.Threading.Tasks.Task.Delay(2000);
        monitor.Stop();

        lock (started) Assert.Contains(started, x => x?.EndsWith("/sleep") ?? false);
    }

    public void Dispose() => Directory.Delete(_folder, true);
}
