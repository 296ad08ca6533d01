using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Execution;
using Talsaria.Helpdesk.Agente.Domain.Exceptions;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo;

/// <summary>
/// Reads the process list once a second and raises ProcessStarted for every process that was not
/// in the previous reading. A process is known by its id and start time, so a reused id counts as
/// a new process; one that starts and ends between two readings is not seen.
/// </summary>
public abstract class BaseProcessExecutionMonitor : IProcessExecutionMonitor
{
    private const int POLLING_INTERVAL = 1000;

    private readonly object _lock = new object();
    private Timer _timer;
    private HashSet<(int, DateTime)> _knownProcesses = new HashSet<(int, DateTime)>();
    private List<ProcessStart> _processRunning = new List<ProcessStart>();

    public event EventHandler<ProcessStartEventArgs> ProcessStarted;
    public event EventHandler<ProcessStartInformationFailureException> ProcessStartError;

    /// <summary>
    /// The processes already running when the monitor starts are taken as known and raise nothing.
    /// Starting twice does nothing.
    /// </summary>
    public virtual void Start()
    {
        lock (_lock)
        {
            if (_timer is not null)
            {
                return;
            }

            _knownProcesses = GetProcessIdentities(Process.GetProcesses());
            _timer = new Timer(_ => Poll(), null, POLLING_INTERVAL, POLLING_INTERVAL);
        }
    }

    public virtual void Stop()
    {
        lock (_lock)
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    /// <summary>
    /// Without a refresh, the list is the one last read plus the processes raised since. Processes
    /// that cannot be read (another user's, or one that has just ended) are left out.
    /// </summary>
    public IEnumerable<ProcessStart> GetProcessRunning(bool updateCurrentProcessList = false)
    {
        lock (_lock)
        {
            if (updateCurrentProcessList)
            {
                var processRunning = new List<ProcessStart>();
                foreach (var process in Process.GetProcesses())
                {
                    try
                    {
                        processRunning.Add(CreateProcessStart(process));
                    }
                    catch (Exception)
                    {
                        // Not readable: left out of the list.
                    }
                }
                _processRunning = processRunning;
            }

            return _processRunning.ToList();
        }
    }

    /// <summary>
    /// Raises ProcessStarted with the process's name, file description, path, file version and
    /// start time, or ProcessStartError when they cannot be read.
    /// </summary>
    protected void OnProcessStarted(Process process, string processName)
    {
        ProcessStart processStart;
        try
        {
            processStart = CreateProcessStart(process);
        }
        catch (Exception ex)
        {
            OnProcessStartError(processName, ex);
            return;
        }

        lock (_lock)
        {
            _processRunning.Add(processStart);
        }
        ProcessStarted?.Invoke(this, new ProcessStartEventArgs(processStart));
    }

    protected void OnProcessStartError(string processName, Exception error)
    {
        ProcessStartError?.Invoke(this, new ProcessStartInformationFailureException(processName, error));
    }

    private void Poll()
    {
        var processes = Process.GetProcesses();
        HashSet<(int, DateTime)> current;
        HashSet<(int, DateTime)> known;

        lock (_lock)
        {
            // Stopped while this reading was waiting.
            if (_timer is null)
            {
                return;
            }

            current = GetProcessIdentities(processes);
            known = _knownProcesses;
            _knownProcesses = current;
        }

        foreach (var process in processes)
        {
            if (TryGetStartTime(process, out var startTime) && !known.Contains((process.Id, startTime)))
            {
                OnProcessStarted(process, process.ProcessName);
            }
        }
    }

    private static HashSet<(int, DateTime)> GetProcessIdentities(IEnumerable<Process> processes)
    {
        var identities = new HashSet<(int, DateTime)>();
        foreach (var process in processes)
        {
            if (TryGetStartTime(process, out var startTime))
            {
                identities.Add((process.Id, startTime));
            }
        }
        return identities;
    }

    /// <summary>
    /// False for a process that has ended or whose start time may not be read.
    /// </summary>
    private static bool TryGetStartTime(Process process, out DateTime startTime)
    {
        try
        {
            startTime = process.StartTime;
            return true;
        }
        catch (Exception)
        {
            startTime = default;
            return false;
        }
    }

    private static ProcessStart CreateProcessStart(Process process)
    {
        var path = process.MainModule?.FileName;
        var versionInfo = path is null ? null : FileVersionInfo.GetVersionInfo(path);

        return new ProcessStart(process.ProcessName, versionInfo?.FileDescription, path, versionInfo?.FileVersion, process.StartTime);
    }

    public void Dispose()
    {
        Stop();
        GC.SuppressFinalize(this);
    }
}
