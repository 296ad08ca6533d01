// Plain stand-in of MonoMac.AppKit.NSRunningApplication (a running application as macOS' workspace
// lists it), with the members that 004's MACNsApplicationHelper calls. It looks the process up by
// its id in the system's process table; its name stands for the localized application name.
using System.Diagnostics;

namespace MonoMac.AppKit;

public class NSRunningApplication
{
    private NSRunningApplication(int processIdentifier, string localizedName)
    {
        ProcessIdentifier = processIdentifier;
        LocalizedName = localizedName;
    }

    public int ProcessIdentifier { get; }

    public string LocalizedName { get; }

    /// <summary>
    /// The running application with this process id, or null when no process has it.
    /// </summary>
    public static NSRunningApplication GetRunningApplication(int pid)
    {
        try
        {
            using var process = Process.GetProcessById(pid);
            return new NSRunningApplication(pid, process.ProcessName);
        }
        catch (ArgumentException)
        {
            return null;
        }
        catch (InvalidOperationException)
        {
            return null;
        }
    }
}
