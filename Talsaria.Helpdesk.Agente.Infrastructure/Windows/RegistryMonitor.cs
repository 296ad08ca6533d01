using Talsaria.Helpdesk.Agente.Application.Interfaces.Registry;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Windows;

/// <summary>
/// Watches a LocalMachine key and everything under it with RegNotifyChangeKeyValue on its own
/// thread, raising RegChanged when a subkey is added or removed or a value is written.
/// </summary>
[ExcludeFromCodeCoverage]
[SupportedOSPlatform("Windows")]
public class RegistryMonitor : IConfigurableRegistryMonitor, IDisposable
{
    #region CONSTANTS

    private const int STANDARD_RIGHTS_READ = 0x00020000;
    private const int KEY_QUERY_VALUE = 0x0001;
    private const int KEY_NOTIFY = 0x0010;
    private const int KEY_WOW64_64KEY = 0x0100;
    private const int KEY_WOW64_32KEY = 0x0200;
    private const int REG_NOTIFY_CHANGE_NAME = 0x1;
    private const int REG_NOTIFY_CHANGE_LAST_SET = 0x4;
    private static readonly UIntPtr HKEY_LOCAL_MACHINE = unchecked((UIntPtr)0x80000002u);

    #endregion

    #region DLL IMPORTS

    [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
    private static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, int ulOptions, int samDesired, out UIntPtr hkResult);

    [DllImport("advapi32.dll")]
    private static extern int RegNotifyChangeKeyValue(UIntPtr hKey, bool watchSubtree, int notifyFilter, IntPtr hEvent, bool asynchronous);

    [DllImport("advapi32.dll")]
    private static extern int RegCloseKey(UIntPtr hKey);

    #endregion

    private readonly string _keyPath;
    private readonly object _lock = new object();
    private readonly ManualResetEvent _terminate = new ManualResetEvent(false);
    private Thread _thread;

    public event EventHandler RegChanged;
    public event ErrorEventHandler Error;

    /// <summary>
    /// Set before Start; a running monitor keeps the view it started with.
    /// </summary>
    public bool Is32BitRegistry { get; set; }

    public RegistryMonitor(string keyPath)
    {
        ArgumentException.ThrowIfNullOrEmpty(keyPath, nameof(keyPath));
        _keyPath = keyPath;
    }

    /// <summary>
    /// Starting twice does nothing. A key that cannot be opened is reported on Error and ends the
    /// watch.
    /// </summary>
    public void Start()
    {
        lock (_lock)
        {
            if (_thread is not null)
            {
                return;
            }

            _terminate.Reset();
            _thread = new Thread(Monitor) { IsBackground = true };
            _thread.Start();
        }
    }

    public void Stop()
    {
        lock (_lock)
        {
            if (_thread is null)
            {
                return;
            }

            _terminate.Set();
            _thread.Join();
            _thread = null;
        }
    }

    protected virtual void OnRegChanged()
    {
        RegChanged?.Invoke(this, EventArgs.Empty);
    }

    protected virtual void OnError(Exception exception)
    {
        Error?.Invoke(this, new ErrorEventArgs(exception));
    }

    private void Monitor()
    {
        try
        {
            var access = STANDARD_RIGHTS_READ | KEY_QUERY_VALUE | KEY_NOTIFY | (Is32BitRegistry ? KEY_WOW64_32KEY : KEY_WOW64_64KEY);
            var result = RegOpenKeyEx(HKEY_LOCAL_MACHINE, _keyPath, 0, access, out var hKey);
            if (result != 0)
            {
                throw new Win32Exception(result);
            }

            try
            {
                using var notify = new AutoResetEvent(false);
                var handles = new WaitHandle[] { notify, _terminate };

                // The notification is asked for again after each change, since it fires only once.
                while (!_terminate.WaitOne(0))
                {
                    result = RegNotifyChangeKeyValue(hKey, true, REG_NOTIFY_CHANGE_NAME | REG_NOTIFY_CHANGE_LAST_SET,
                                                     notify.SafeWaitHandle.DangerousGetHandle(), true);
                    if (result != 0)
                    {
                        throw new Win32Exception(result);
                    }

                    if (WaitHandle.WaitAny(handles) == 0)
                    {
                        OnRegChanged();
                    }
                }
            }
            finally
            {
                RegCloseKey(hKey);
            }
        }
        catch (Exception ex)
        {
            OnError(ex);
        }
    }

    public void Dispose()
    {
        Stop();
        _terminate.Dispose();
        GC.SuppressFinalize(this);
    }
}
