// Plain stand-in of Windows' package registry: the identity of a package.
using System.Text.Json.Serialization;

namespace Windows.ApplicationModel;

public class PackageId
{
    [JsonInclude]
    public PackageVersion Version { get; private set; }
}
