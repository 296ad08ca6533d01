// Plain stand-in of Windows' package registry: the folder a package is installed in.
using System.Text.Json.Serialization;

namespace Windows.Storage;

public class StorageFolder
{
    [JsonInclude]
    public string Path { get; private set; }
}
