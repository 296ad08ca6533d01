// Stand-in replacement for FluentCommandLineParser (not served on NuGet), written from its callers
// in 006 PackageManager, 007 Application and 018 MetroAppListener: only the members they call.

using System.Globalization;

namespace Fclp;

/// <summary>
/// An option whose value is converted to T: text as given, an enum by name (any case) or number, a
/// bool as a flag, other types with invariant culture.
/// </summary>
public class CommandLineOption<T> : CommandLineOption
{
    private readonly List<Action<T>> _callbacks = new();

    internal CommandLineOption(string shortName, string longName) : base(shortName, longName)
    {
    }

    internal override bool IsFlag => ValueType == typeof(bool);

    private static Type ValueType => Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);

    /// <summary>
    /// Parse reports an error when the option is missing.
    /// </summary>
    public CommandLineOption<T> Required()
    {
        IsRequired = true;
        return this;
    }

    /// <summary>
    /// Called with the value each time Parse finds the option.
    /// </summary>
    public CommandLineOption<T> Callback(Action<T> callback)
    {
        _callbacks.Add(callback);
        return this;
    }

    internal override bool Bind(string value)
    {
        if (!TryConvert(value, out var converted))
            return false;

        foreach (var callback in _callbacks)
            callback(converted);

        return true;
    }

    private static bool TryConvert(string value, out T converted)
    {
        converted = default;
        object result;

        if (ValueType == typeof(string))
        {
            result = value;
        }
        else if (ValueType.IsEnum)
        {
            if (!Enum.TryParse(ValueType, value, true, out result) || !Enum.IsDefined(ValueType, result))
                return false;
        }
        else
        {
            try
            {
                result = Convert.ChangeType(value, ValueType, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException or InvalidCastException or OverflowException)
            {
                return false;
            }
        }

        converted = (T)result;
        return true;
    }
}
