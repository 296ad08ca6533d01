// Stand-in replacement for FluentCommandLineParser (not served on NuGet), written from its callers
// in 006 PackageManager, 007 Application and 018 MetroAppListener: only the members they call.

using System.Linq.Expressions;
using System.Reflection;

namespace Fclp;

/// <summary>
/// Parser that writes each option's value into a property of Object.
/// </summary>
/// <typeparam name="TBuildType">Type whose properties receive the values.</typeparam>
public class FluentCommandLineParser<TBuildType> where TBuildType : new()
{
    private readonly FluentCommandLineParser _parser = new();

    /// <summary>
    /// The object filled by Parse.
    /// </summary>
    public TBuildType Object { get; } = new();

    /// <summary>
    /// Picks the property that the option set up next fills.
    /// </summary>
    public CommandLineOptionBuilder<TProperty> Setup<TProperty>(Expression<Func<TBuildType, TProperty>> propertyPicker)
    {
        if (propertyPicker.Body is not MemberExpression { Member: PropertyInfo property })
            throw new ArgumentException("The expression must pick a property.", nameof(propertyPicker));

        return new CommandLineOptionBuilder<TProperty>((shortOption, longOption) =>
            _parser.Setup<TProperty>(shortOption, longOption)
                   .Callback(value => property.SetValue(Object, value)));
    }

    public CommandLineParserResult Parse(string[] args) => _parser.Parse(args);
}
