// Plain stand-in of Windows' package registry: who signed a package, written by name in
// packages.json.
using System.Text.Json.Serialization;

namespace Windows.ApplicationModel;

[JsonConverter(typeof(JsonStringEnumConverter<PackageSignatureKind>))]
public enum PackageSignatureKind
{
    None,
    Developer,
    Enterprise,
    Store,
    System
}
