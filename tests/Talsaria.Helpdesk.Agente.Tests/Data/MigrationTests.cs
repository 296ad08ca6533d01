using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Data.Mappings;
using Talsaria.Helpdesk.Agente.Data.Utils;

namespace Talsaria.Helpdesk.Agente.Tests.Data;

public class MigrationTests
{
    [Fact]
    public void FreshDatabaseMigratesToTheSnapshotModel()
    {
        var path = Path.Combine(Path.GetTempPath(), $"talsaria-agente-{Guid.NewGuid():N}.db");
        var connectionString = new SqliteConnectionStringBuilder { DataSource = path }.ToString();
        try
        {
            using (var context = CreateContext(connectionString))
            {
                context.Database.Migrate();

                Assert.Empty(context.Database.GetPendingMigrations());
                Assert.Equal(6, context.Database.GetAppliedMigrations().Count());
                Assert.False(context.Database.HasPendingModelChanges());
            }
        }
        finally
        {
            SqliteConnection.ClearAllPools();
            File.Delete(path);
        }
    }

    /// <summary>
    /// Builds the context as CrossCutting's AddDbContext does: SQLite with enum check constraints
    /// and every mapping of the Data assembly.
    /// </summary>
    internal static TalsariaDbContext CreateContext(string connectionString)
    {
        var configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["ConnectionStrings:DefaultConnection"] = connectionString })
            .Build();
        var migrationStatus = new MigrationStatus();
        var columnChecker = new SqliteDatabaseColumnChecker();

        var mappings = typeof(ConfiguracaoMapping).Assembly.DefinedTypes
            .Where(t => !t.IsAbstract && !t.IsGenericTypeDefinition && typeof(EntityTypeConfigurationDependency).IsAssignableFrom(t))
            .Select(t => (EntityTypeConfigurationDependency)Activator.CreateInstance(t, migrationStatus, columnChecker, configuration))
            .ToList();

        var options = new DbContextOptionsBuilder<TalsariaDbContext>();
        options.UseSqlite(connectionString).UseEnumCheckConstraints();

        return new TalsariaDbContext(options.Options, mappings);
    }
}
