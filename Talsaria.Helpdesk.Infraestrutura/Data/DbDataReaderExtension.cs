using System.Data.Common;

namespace Talsaria.Helpdesk.Infraestrutura.Data
{
    /// <summary>
    /// Name-based overloads return null or 0 for DB NULL instead of throwing. The int-ordinal
    /// instance methods still take precedence when called with a number.
    /// </summary>
    public static class DbDataReaderExtension
    {
        /// <summary>
        /// Obtém a informação na instância do DbDataReader para o nome de coluna especificada.
        /// O método verifica se retorno é null 
        /// </summary>
        /// <param name="reader">Instância do DbDataReader onde possue a informação</param>
        /// <param name="column">Nome da coluna</param>
        /// <returns>Valor da coluna como string</returns>
        public static string GetString(this DbDataReader reader, string column)
        {
            // GetOrdinal throws IndexOutOfRangeException for an unknown column name.
            int ordinal = reader.GetOrdinal(column);
            if (reader.IsDBNull(ordinal))
                return null;
            else
                return reader.GetString(ordinal);
        }

        /// <summary>
        /// Obtém a informação na instância do DbDataReader para o nome de coluna especificada.
        /// O método verifica se retorno é null 
        /// </summary>
        /// <param name="reader">Instância do DbDataReader onde possue a informação</param>
        /// <param name="column">Nome da coluna</param>
        /// <returns>Valor da coluna como int</returns>
        public static int GetInt(this DbDataReader reader, string column)
        {
            int ordinal = reader.GetOrdinal(column);
            // NULL and a stored 0 both return 0 and cannot be told apart.
            if (reader.IsDBNull(ordinal))
                return 0;
            else
                return reader.GetInt32(ordinal);
        }

        /// <summary>
        /// Obtém a informação na instância do DbDataReader para o nome de coluna especificada.
        /// O método verifica se retorno é null 
        /// </summary>
        /// <param name="reader">Instância do DbDataReader onde possue a informação</param>
        /// <param name="column">Nome da coluna</param>
        /// <returns>Valor da coluna como long</returns>
        public static long GetInt64(this DbDataReader reader, string column)
        {
            int ordinal = reader.GetOrdinal(column);
            if (reader.IsDBNull(ordinal))
                return 0;
            else
                return reader.GetInt64(ordinal);
        }
    }
}
