// Plain stand-in of Windows' package registry: a package's four-part version.
namespace Windows.ApplicationModel;

public struct PackageVersion
{
    public ushort Major;
    public ushort Minor;
    public ushort Build;
    public ushort Revision;
}
