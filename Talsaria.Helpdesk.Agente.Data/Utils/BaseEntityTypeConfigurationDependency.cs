namespace Talsaria.Helpdesk.Agente.Data.Utils;

using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Domain.Entities;

/// <summary>
/// Base of the agent's mappings: puts the entity in the table named by GetTableName, keyed by Id,
/// and maps each field to its column. Outside a migration a field whose column the database
/// (ConnectionStrings:DefaultConnection) does not have is left out of the model instead.
/// </summary>
public abstract class BaseEntityTypeConfigurationDependency<TEntity>
    : EntityTypeConfigurationDependency<TEntity> where TEntity : BaseEntity<TEntity>
{
    private readonly IMigrationStatus _migrationStatus;
    private readonly IDatabaseColumnChecker _databaseColumnChecker;
    private readonly IConfiguration _configuration;

    protected BaseEntityTypeConfigurationDependency(IMigrationStatus migrationStatus, IDatabaseColumnChecker databaseColumnChecker, IConfiguration configuration)
    {
        ArgumentNullException.ThrowIfNull(migrationStatus, nameof(migrationStatus));
        ArgumentNullException.ThrowIfNull(databaseColumnChecker, nameof(databaseColumnChecker));
        ArgumentNullException.ThrowIfNull(configuration, nameof(configuration));

        _migrationStatus = migrationStatus;
        _databaseColumnChecker = databaseColumnChecker;
        _configuration = configuration;
    }

    public override void Configure(EntityTypeBuilder<TEntity> builder)
    {
        builder.ToTable(GetTableName());
        builder.HasKey(p => p.Id);
    }

    protected abstract string GetTableName();

    /// <summary>
    /// Maps <paramref name="property"/> to <paramref name="columnName"/> and hands its builder to
    /// <paramref name="configure"/>; <paramref name="ignoredProperty"/> names the same property for
    /// Ignore when the column is missing.
    /// </summary>
    protected void MapField<TProperty>(EntityTypeBuilder<TEntity> builder,
        Expression<Func<TEntity, TProperty>> property,
        Expression<Func<TEntity, object>> ignoredProperty,
        string columnName,
        Action<PropertyBuilder<TProperty>> configure = null)
    {
        // During a migration the column may not exist yet: the migration creates it.
        if (!_migrationStatus.IsMigrating
            && !_databaseColumnChecker.CheckIfColumnOnTableExists(_configuration.GetConnectionString("DefaultConnection"), GetTableName(), columnName))
        {
            builder.Ignore(ignoredProperty);
            return;
        }

        var propertyBuilder = builder.Property(property).HasColumnName(columnName);
        configure?.Invoke(propertyBuilder);
    }
}
