// Plain stand-in of MonoMac.AppKit.NSApplication (the macOS application host), with the members
// that 004's MACNsApplicationHelper calls. There is no AppKit here, so there is nothing to start.

namespace MonoMac.AppKit;

public static class NSApplication
{
    /// <summary>
    /// Whether AppKit objects may only be used from the main thread; kept as set.
    /// </summary>
    public static bool CheckForIllegalCrossThreadCalls { get; set; } = true;

    /// <summary>
    /// Starts the application host: nothing to do without AppKit.
    /// </summary>
    public static void Init()
    {
    }
}
