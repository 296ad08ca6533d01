// Stand-in replacement for FluentCommandLineParser (not served on NuGet), written from its callers
// in 006 PackageManager, 007 Application and 018 MetroAppListener: only the members they call.

using System.Globalization;

namespace Fclp;

/// <summary>
/// Reads "-s value", "--long value", "-s=value" and "--long=value"; a bool option is a flag, true
/// when present (or "--flag=false"). Arguments that match no option are skipped.
/// </summary>
public class FluentCommandLineParser : IFluentCommandLineParser
{
    private readonly List<CommandLineOption> _options = new();

    public CommandLineOption<T> Setup<T>(char shortOption, string longOption)
    {
        var option = new CommandLineOption<T>(shortOption.ToString(), longOption);
        _options.Add(option);
        return option;
    }

    public CommandLineParserResult Parse(string[] args)
    {
        var result = new CommandLineParserResult();
        var found = new HashSet<CommandLineOption>();
        args ??= Array.Empty<string>();

        for (var i = 0; i < args.Length; i++)
        {
            var option = FindOption(args[i], out var inlineValue);
            if (option == null)
                continue;

            found.Add(option);

            var value = inlineValue;
            if (value == null)
            {
                if (option.IsFlag)
                    value = bool.TrueString;
                else if (i + 1 < args.Length && !IsOptionName(args[i + 1]))
                    value = args[++i];
            }

            if (value == null || !option.Bind(value))
                result.AddError(option);
        }

        foreach (var option in _options.Where(x => x.IsRequired && !found.Contains(x)))
            result.AddError(option);

        return result;
    }

    /// <summary>
    /// "--name" is matched against the long names and "-n" against the short ones, case-sensitively.
    /// A value may follow the name after '=' or ':'.
    /// </summary>
    private CommandLineOption FindOption(string arg, out string inlineValue)
    {
        inlineValue = null;
        if (!IsOptionName(arg))
            return null;

        var isLong = arg.StartsWith("--", StringComparison.Ordinal);
        var name = arg.Substring(isLong ? 2 : 1);

        var separator = name.IndexOfAny(new[] { '=', ':' });
        if (separator >= 0)
        {
            inlineValue = name.Substring(separator + 1);
            name = name.Substring(0, separator);
        }

        return _options.FirstOrDefault(x => isLong ? x.LongName == name : x.ShortName == name);
    }

    /// <summary>
    /// A negative number is a value, not an option.
    /// </summary>
    private static bool IsOptionName(string arg)
        => arg != null && arg.Length > 1 && arg[0] == '-' && !double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
}
