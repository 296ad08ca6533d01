using System;
using System.Diagnostics;
using System.Management;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo;

/// <summary>
/// Windows reports every process start through WMI's Win32_ProcessStartTrace, so even a process
/// that ends at once is seen; the trace needs administrator rights.
/// </summary>
[SupportedOSPlatform("Windows")]
public class WindowsProcessExecutionMonitor : BaseProcessExecutionMonitor
{
    private const string PROCESS_START_QUERY = "SELECT ProcessID, ProcessName FROM Win32_ProcessStartTrace";

    private readonly object _lock = new object();
    private ManagementEventWatcher _watcher;

    public override void Start()
    {
        lock (_lock)
        {
            if (_watcher is not null)
            {
                return;
            }

            _watcher = new ManagementEventWatcher(new WqlEventQuery(PROCESS_START_QUERY));
            _watcher.EventArrived += OnEventArrived;
            _watcher.Start();
        }
    }

    public override void Stop()
    {
        lock (_lock)
        {
            if (_watcher is null)
            {
                return;
            }

            _watcher.EventArrived -= OnEventArrived;
            _watcher.Stop();
            _watcher.Dispose();
            _watcher = null;
        }
    }

    /// <summary>
    /// A process that has already ended when the event is handled raises ProcessStartError.
    /// </summary>
    private void OnEventArrived(object sender, EventArrivedEventArgs e)
    {
        var processName = e.NewEvent["ProcessName"]?.ToString();
        Process process;
        try
        {
            process = Process.GetProcessById(Convert.ToInt32(e.NewEvent["ProcessID"]));
        }
        catch (Exception ex)
        {
            OnProcessStartError(processName, ex);
            return;
        }

        OnProcessStarted(process, processName);
    }
}
