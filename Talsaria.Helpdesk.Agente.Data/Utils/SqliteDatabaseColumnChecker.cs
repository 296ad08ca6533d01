using Microsoft.Data.Sqlite;

namespace Talsaria.Helpdesk.Agente.Data.Utils;

public class SqliteDatabaseColumnChecker : IDatabaseColumnChecker
{
    public bool CheckIfColumnOnTableExists(string connectionString, string table, string column)
    {
        bool? value = null;

        using (SqliteConnection connection = new SqliteConnection(connectionString))
        {
            connection.Open();


            var query = @"SELECT Count(*)
                                      FROM pragma_table_info(@table)
                                      WHERE name = @column";

            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = query;
                command.Parameters.AddWithValue("@table", table ?? string.Empty);
                command.Parameters.AddWithValue("@column", column ?? string.Empty);
                var result = command.ExecuteScalar();

                if ((long)result > 0)
                    value = true;
                else
                    value = false;
            }
            connection.Close();
            // ClearPool drops this connection string's pooled connections so none stay open.
            SqliteConnection.ClearPool(connection);
        }
        return (bool)value;
    }
}
