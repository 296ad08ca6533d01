// Stand-in replacement for FluentCommandLineParser (not served on NuGet), written from its callers
// in 006 PackageManager, 007 Application and 018 MetroAppListener: only the members they call.

namespace Fclp;

/// <summary>
/// Names the option for a property picked by FluentCommandLineParser&lt;T&gt;.Setup.
/// </summary>
public class CommandLineOptionBuilder<TProperty>
{
    private readonly Func<char, string, CommandLineOption<TProperty>> _create;

    internal CommandLineOptionBuilder(Func<char, string, CommandLineOption<TProperty>> create)
    {
        _create = create;
    }

    public CommandLineOption<TProperty> As(char shortOption, string longOption) => _create(shortOption, longOption);
}
