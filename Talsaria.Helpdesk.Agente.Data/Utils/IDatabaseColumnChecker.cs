namespace Talsaria.Helpdesk.Agente.Data.Utils;

/// <summary>
/// Tells whether a table of the database behind the connection string has a given column, so a
/// mapping can leave out a property whose column an older database does not have yet.
/// </summary>
public interface IDatabaseColumnChecker
{
    bool CheckIfColumnOnTableExists(string connectionString, string table, string column);
}
