// Plain stand-in of Windows' package registry: one installed package, as packages.json records it.
using System.Globalization;
using System.Text.Json.Serialization;
using Windows.Storage;

namespace Windows.ApplicationModel;

public class Package
{
    [JsonInclude]
    public string DisplayName { get; private set; }

    [JsonInclude]
    public string PublisherDisplayName { get; private set; }

    /// <summary>
    /// The folder the package is installed in; Store packages live under WindowsApps.
    /// </summary>
    [JsonInclude]
    public StorageFolder InstalledLocation { get; private set; }

    [JsonInclude]
    public PackageSignatureKind SignatureKind { get; private set; }

    /// <summary>
    /// True for a package that other packages depend on (runtime libraries), not an app.
    /// </summary>
    [JsonInclude]
    public bool IsFramework { get; private set; }

    [JsonInclude]
    public PackageId Id { get; private set; }

    /// <summary>
    /// The install date as the registry holds it, read only when InstalledDate is asked for.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("InstalledDate")]
    private string InstalledDateText { get; set; }

    /// <summary>
    /// When the package was installed. Throws, as Windows does for some packages, when the
    /// registry's date is missing or can't be read.
    /// </summary>
    [JsonIgnore]
    public DateTimeOffset InstalledDate => DateTimeOffset.Parse(InstalledDateText, CultureInfo.InvariantCulture);
}
