// Stand-in replacement for FluentCommandLineParser (not served on NuGet), written from its callers
// in 006 PackageManager, 007 Application and 018 MetroAppListener: only the members they call.

namespace Fclp;

/// <summary>
/// What Parse found wrong: one error per missing required option or unreadable value.
/// </summary>
public class CommandLineParserResult
{
    private readonly List<CommandLineParserError> _errors = new();

    public bool HasErrors => _errors.Count > 0;

    public IEnumerable<CommandLineParserError> Errors => _errors;

    internal void AddError(CommandLineOption option) => _errors.Add(new CommandLineParserError(option));
}
