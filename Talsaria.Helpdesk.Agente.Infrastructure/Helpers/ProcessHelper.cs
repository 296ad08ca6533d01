/*
 * Wraps System.Diagnostics.Process to start, list and kill processes. The main LaunchProcess
 * overload starts a hidden process and reads its stdout and stderr line by line through
 * asynchronous events. It passes each stdout line to OutputReceived subscribers and returns the
 * collected text only once the process has exited and both streams have signalled their end. The
 * remaining members are thin lookups and kills by process name.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Helpers;

[ExcludeFromCodeCoverage]
public class ProcessHelper : IProcessHelper
{
    /// <summary>
    /// Raised for each stdout line as it arrives, from the read event's thread; stderr lines are
    /// only collected.
    /// </summary>
    public event System.EventHandler<string>? OutputReceived;

    /// <summary>
    /// Each of the three waits gets the full timeout, so a call can block for up to three times
    /// timeout (3 x 5000 ms for 5000). If any wait fails, output and errors are empty, exitCode is
    /// -1 and the result is false.
    /// </summary>
    public bool LaunchProcess(string path,
                               string args,
                               int timeout,
                               out string output,
                               out string errors,
                               out int exitCode,
                               Dictionary<string, string>? environmentVariables = null,
                               Encoding? outputEncoding = null)
    {
        StringBuilder sbOutput;
        StringBuilder sbError;

        using (var process = new Process())
        {
            process.StartInfo.FileName = path;
            process.StartInfo.WorkingDirectory = Path.GetDirectoryName(path);
            process.StartInfo.Arguments = args;
            process.StartInfo.CreateNoWindow = true;
            // UseShellExecute must be false for stream redirection and for the
            // EnvironmentVariables below to apply.
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            // Only stdout is decoded with outputEncoding, or UTF-8 when none is given, and
            // stderr uses the default encoding.
            process.StartInfo.StandardOutputEncoding = outputEncoding ?? Encoding.UTF8;

            //adiciona as variáveis de ambiente
            if (environmentVariables is not null)
            {
                foreach (var variable in environmentVariables)
                {
                    // Indexer assignment overwrites an inherited variable with the same key rather
                    // than throwing.
                    process.StartInfo.EnvironmentVariables[variable.Key] = variable.Value;
                }
            }

            sbOutput = new StringBuilder();
            sbError = new StringBuilder();

            using (var outputWaitHandle = new AutoResetEvent(false))
            using (var errorWaitHandle = new AutoResetEvent(false))
            {
                process.OutputDataReceived += (sender, e) =>
                {
                    // Null Data marks the end of the stream, so setting the handle tells
                    // LaunchProcess that every stdout line is already in sbOutput.
                    if (e.Data is null)
                    {
                        outputWaitHandle.Set();
                        return;
                    }

                    sbOutput.AppendLine(e.Data);
                    RaiseOutputReceived(e.Data);
                };

                process.ErrorDataReceived += (sender, e) =>
                {
                    if (e.Data is null)
                    {
                        errorWaitHandle.Set();
                        return;
                    }

                    sbError.AppendLine(e.Data);
                };

                process.Start();
                // Both streams are read concurrently after Start, so neither pipe fills up and
                // blocks the child.
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();

                // WaitForExit with a timeout can return before the final read events arrive, so
                // the handle waits make sure both builders are complete before they are read.
                if (process.WaitForExit(timeout) && outputWaitHandle.WaitOne(timeout) && errorWaitHandle.WaitOne(timeout))
                {
                    output = sbOutput.ToString();
                    errors = sbError.ToString();
                    exitCode = process.ExitCode;
                    return true;
                }
                else
                {
                    // Timed out.
                    output = string.Empty;
                    errors = string.Empty;
                    exitCode = -1;
                    return false;
                }
            }
        }
    }

    public void LaunchProcess(string path, string args, bool useShellExecute)
    {
        Process.Start(new ProcessStartInfo(path, args)
        {
            UseShellExecute = useShellExecute
        });
    }

    protected virtual void RaiseOutputReceived(string text)
    {
        OutputReceived?.Invoke(this, text);
    }

    public Process[] GetAllProcess() => Process.GetProcesses();

    public bool IsProcessRunning(string name) => Process.GetProcessesByName(name).Any();

    public bool KillProcess(string name)
    {
        var result = false;
        // Matches ProcessName exactly, without extension, and kills only the first match; true
        // means one was found.
        var process = Process.GetProcesses().Where(x => x.ProcessName == name).FirstOrDefault();

        if (process is not null)
        {
            process.Kill();
            result = true;
        }

        return result;
    }

    public void KillAllProcess(string name)
    {
        // Kills every process with that name; when none match, nothing happens.
        var processesToKill = Process.GetProcessesByName(name);
        foreach (var process in processesToKill)
        {
            process.Kill();
        }
    }
}
