// Stand-in replacement for FluentCommandLineParser (not served on NuGet), written from its callers
// in 006 PackageManager, 007 Application and 018 MetroAppListener: only the members they call.

namespace Fclp;

/// <summary>
/// An option as the parser sees it: its names and how a value is bound to it.
/// </summary>
public abstract class CommandLineOption
{
    protected CommandLineOption(string shortName, string longName)
    {
        ShortName = shortName;
        LongName = longName;
    }

    public string ShortName { get; }
    public string LongName { get; }
    public bool IsRequired { get; protected set; }

    /// <summary>
    /// A flag takes no value after its name.
    /// </summary>
    internal abstract bool IsFlag { get; }

    /// <summary>
    /// Converts the text and hands it on; false when the text is no value of the option's type.
    /// </summary>
    internal abstract bool Bind(string value);
}
