// Stands in for the package EFCore.CheckConstraints (not served here): when the model is
// finalized, gives every enum column a check constraint listing the enum's defined values.
using System.Globalization;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Microsoft.EntityFrameworkCore.Storage;

namespace Microsoft.EntityFrameworkCore;

public class EnumCheckConstraintConvention : IModelFinalizingConvention
{
    private readonly ISqlGenerationHelper _sqlGenerationHelper;

    public EnumCheckConstraintConvention(ISqlGenerationHelper sqlGenerationHelper)
    {
        _sqlGenerationHelper = sqlGenerationHelper;
    }

    public void ProcessModelFinalizing(IConventionModelBuilder modelBuilder, IConventionContext<IConventionModelBuilder> context)
    {
        foreach (var entityType in modelBuilder.Metadata.GetEntityTypes())
        {
            var tableName = entityType.GetTableName();
            if (tableName is null)
                continue;

            var table = StoreObjectIdentifier.Table(tableName, entityType.GetSchema());

            foreach (var property in entityType.GetDeclaredProperties())
            {
                var enumType = Nullable.GetUnderlyingType(property.ClrType) ?? property.ClrType;
                // A flags enum also takes combinations of its values, so no list limits it.
                if (!enumType.IsEnum || enumType.IsDefined(typeof(FlagsAttribute), false))
                    continue;

                var columnName = property.GetColumnName(table);
                if (columnName is null)
                    continue;

                var values = GetStoredValues(property, enumType);
                if (values.Count == 0)
                    continue;

                var sql = $"{_sqlGenerationHelper.DelimitIdentifier(columnName)} IN ({string.Join(", ", values)})";
                entityType.Builder.HasCheckConstraint($"CK_{tableName}_{columnName}_Enum", sql);
            }
        }
    }

    /// <summary>
    /// The enum's values as the column stores them: the names as text literals when the property
    /// is converted to a string, else the numbers, in ascending order.
    /// </summary>
    private static List<string> GetStoredValues(IConventionProperty property, Type enumType)
    {
        var providerType = property.GetValueConverter()?.ProviderClrType ?? property.GetProviderClrType();
        if (providerType == typeof(string))
            return Enum.GetNames(enumType)
                .Select(name => $"'{name.Replace("'", "''")}'")
                .ToList();

        return Enum.GetValuesAsUnderlyingType(enumType)
            .Cast<object>()
            .Select(value => Convert.ToDecimal(value, CultureInfo.InvariantCulture))
            .Distinct()
            .OrderBy(value => value)
            .Select(value => value.ToString(CultureInfo.InvariantCulture))
            .ToList();
    }
}
