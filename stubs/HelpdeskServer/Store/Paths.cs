// Stand-in of the helpdesk server: which routes need the device token.
namespace HelpdeskServer.Store;

public static class Paths
{
    public static string Normalize(PathString path) => (path.Value ?? string.Empty).Trim('/');

    public static bool IsTestRoute(string route) =>
        route.Equals("test", StringComparison.OrdinalIgnoreCase) || route.StartsWith("test/", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Install routes come before the agent holds a device token; the root answers the firewall
    /// test; files and the VNC host's client/ route are open. Every other route is a device route.
    /// </summary>
    public static bool NeedsDeviceToken(string route) =>
        !(route.Length == 0
          || route.StartsWith("api/install/", StringComparison.OrdinalIgnoreCase)
          || route.StartsWith("arquivos/", StringComparison.OrdinalIgnoreCase)
          || route.StartsWith("client/", StringComparison.OrdinalIgnoreCase));
}
