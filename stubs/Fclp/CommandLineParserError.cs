// Stand-in replacement for FluentCommandLineParser (not served on NuGet), written from its callers
// in 006 PackageManager, 007 Application and 018 MetroAppListener: only the members they call.

namespace Fclp;

/// <summary>
/// The option that was missing or had a value Parse could not read.
/// </summary>
public class CommandLineParserError
{
    internal CommandLineParserError(CommandLineOption option)
    {
        Option = option;
    }

    public CommandLineOption Option { get; }
}
