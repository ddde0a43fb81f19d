/*
 * Runs SQL against PostgreSQL through Npgsql, creating a new connection for each call and
 * disposing it afterwards. Query and Execute both go through Run, which binds the parameters and
 * hands the open command to a callback that either reads rows or counts affected rows.
 */
using System;
using System.Collections.Generic;
using MIROLIX.Flux.Configuration;
using Npgsql;

namespace MIROLIX.Flux.Windows.Configuration
{
    /// <summary>
    /// Acceso a la base de datos de Flux (PostgreSQL)
    /// </summary>
    public class WindowsDatabaseAccess : IDatabaseAccess
    {
        public string ConnectionString { get; set; }

        // Tiempo límite de los comandos en segundos (0: sin límite)
        public int TimeOut { get; set; }

        public List<Dictionary<string, object>> Query(string sql, params object[] parameters)
        {
            var rows = new List<Dictionary<string, object>>();
            Run(sql, parameters, cmd =>
            {
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        // Case-insensitive keys let callers read a column as "request" or
                        // "Request"; database NULLs become null instead of DBNull.
                        var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        for (int i = 0; i < reader.FieldCount; i++)
                            row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        rows.Add(row);
                    }
            });
            return rows;
        }

        public int Execute(string sql, params object[] parameters)
        {
            int affected = 0;
            // The callback runs synchronously inside Run, so affected is set before it is
            // returned.
            Run(sql, parameters, cmd => affected = cmd.ExecuteNonQuery());
            return affected;
        }

        private void Run(string sql, object[] parameters, Action<NpgsqlCommand> action)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
            using (var cmd = new NpgsqlCommand(sql, connection) { CommandTimeout = TimeOut })
            {
                // Unnamed parameters bind by position, so the first argument fills $1 and the
                // second fills $2 in the SQL text.
                foreach (var p in parameters)
                    cmd.Parameters.Add(new NpgsqlParameter { Value = p });
                connection.Open();
                action(cmd);
            }
        }
    }
}
