// Stand-in replacement for FluentCommandLineParser (not served on NuGet), written from its callers
// in 006 PackageManager, 007 Application and 018 MetroAppListener: only the members they call.

namespace Fclp;

/// <summary>
/// Parser whose options report their values through callbacks.
/// </summary>
public interface IFluentCommandLineParser
{
    /// <summary>
    /// Adds an option known as -shortOption and --longOption.
    /// </summary>
    CommandLineOption<T> Setup<T>(char shortOption, string longOption);

    /// <summary>
    /// Binds the arguments to the options set up, calling each option's callback with its value.
    /// </summary>
    CommandLineParserResult Parse(string[] args);
}
