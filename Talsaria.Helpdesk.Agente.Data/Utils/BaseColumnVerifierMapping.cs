namespace Talsaria.Helpdesk.Agente.Data.Utils;

using System.Linq.Expressions;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

/// <summary>
/// Base of a mapping over a database file whose tables may lack columns that later versions
/// added: a field is mapped only when its column exists in the file at databasePath, otherwise it
/// is left out of the model.
/// </summary>
public abstract class BaseColumnVerifierMapping<TEntity> : IEntityTypeConfiguration<TEntity> where TEntity : class
{
    private readonly IDatabaseColumnChecker _databaseColumnChecker;
    private readonly string _connectionString;

    protected BaseColumnVerifierMapping(IDatabaseColumnChecker databaseColumnChecker, string databasePath)
    {
        ArgumentNullException.ThrowIfNull(databaseColumnChecker, nameof(databaseColumnChecker));

        _databaseColumnChecker = databaseColumnChecker;
        _connectionString = new SqliteConnectionStringBuilder { DataSource = databasePath }.ToString();
    }

    public abstract void Configure(EntityTypeBuilder<TEntity> builder);

    protected abstract string GetTableName();

    /// <summary>
    /// Maps <paramref name="property"/> to <paramref name="columnName"/> when the column exists;
    /// <paramref name="ignoredProperty"/> names the same property for Ignore when it does not.
    /// </summary>
    protected void MapField<TProperty>(EntityTypeBuilder<TEntity> builder,
        Expression<Func<TEntity, TProperty>> property,
        Expression<Func<TEntity, object>> ignoredProperty,
        string columnName,
        Action<PropertyBuilder<TProperty>> configure = null)
    {
        if (!_databaseColumnChecker.CheckIfColumnOnTableExists(_connectionString, GetTableName(), columnName))
        {
            builder.Ignore(ignoredProperty);
            return;
        }

        var propertyBuilder = builder.Property(property).HasColumnName(columnName);
        configure?.Invoke(propertyBuilder);
    }
}
