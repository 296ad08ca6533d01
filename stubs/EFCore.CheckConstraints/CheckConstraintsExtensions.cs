// Stands in for the package EFCore.CheckConstraints (not served here): UseEnumCheckConstraints,
// the one member the agent calls.
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Microsoft.EntityFrameworkCore;

public static class CheckConstraintsExtensions
{
    /// <summary>
    /// Adds to the model, for every enum property mapped to a table column, a check constraint
    /// named CK_{table}_{column}_Enum that limits the column to the enum's defined values.
    /// </summary>
    public static DbContextOptionsBuilder UseEnumCheckConstraints(this DbContextOptionsBuilder optionsBuilder)
    {
        ArgumentNullException.ThrowIfNull(optionsBuilder);

        var extension = optionsBuilder.Options.FindExtension<EnumCheckConstraintsOptionsExtension>()
                        ?? new EnumCheckConstraintsOptionsExtension();
        ((IDbContextOptionsBuilderInfrastructure)optionsBuilder).AddOrUpdateExtension(extension);

        return optionsBuilder;
    }
}
