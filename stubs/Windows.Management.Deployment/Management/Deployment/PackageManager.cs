// Plain stand-in of Windows' package registry: the packages installed for this machine's user,
// read from packages.json beside this assembly.
using System.Text.Json;
using Windows.ApplicationModel;

namespace Windows.Management.Deployment;

public class PackageManager
{
    private const string FileName = "packages.json";

    private static readonly JsonSerializerOptions Options = new() { IncludeFields = true };

    /// <summary>
    /// The packages installed for the user with the given security id; an empty id means the
    /// current user, the only one this registry holds.
    /// </summary>
    public IEnumerable<Package> FindPackagesForUser(string userSecurityId)
    {
        var path = Path.Combine(Path.GetDirectoryName(typeof(PackageManager).Assembly.Location), FileName);

        using var stream = File.OpenRead(path);
        return JsonSerializer.Deserialize<List<Package>>(stream, Options) ?? new List<Package>();
    }
}
