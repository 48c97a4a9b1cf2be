// Stand-in for the SQL Server client (System.Data.SqlClient): the members the DAL calls,
// handing on to MySqlConnector against MariaDB.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;

namespace System.Data.SqlClient
{
    /// <summary>
    /// A stored procedure runs as CALL with every parameter the procedure declares, in its order:
    /// SQL Server procedures give omitted parameters their defaults, MariaDB's cannot, so a
    /// declared parameter the caller left out is sent as NULL. MySqlConnector sends enums as their
    /// int and Guids as their 36-character text.
    /// </summary>
    public sealed class SqlCommand : IDisposable
    {
        private static readonly ConcurrentDictionary<string, string[]> DeclaredParameters = new ConcurrentDictionary<string, string[]>();
        private readonly string commandText;
        private readonly SqlConnection connection;
        internal readonly MySqlCommand Inner;

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            commandText = cmdText;
            this.connection = connection;
            Inner = new MySqlCommand(cmdText, connection.Inner);
        }

        public CommandType CommandType { get; set; } = CommandType.Text;

        public int CommandTimeout
        {
            get { return Inner.CommandTimeout; }
            set { Inner.CommandTimeout = value; }
        }

        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public int ExecuteNonQuery()
        {
            Prepare();
            return Inner.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            Prepare();
            return Inner.ExecuteScalar();
        }

        public SqlDataReader ExecuteReader()
        {
            Prepare();
            return new SqlDataReader(Inner.ExecuteReader());
        }

        public void Dispose()
        {
            Inner.Dispose();
        }

        internal void Prepare()
        {
            Dictionary<string, object> given = Parameters.ToDictionary(p => p.ParameterName.TrimStart('@'), p => p.Value, StringComparer.OrdinalIgnoreCase);
            IEnumerable<string> names = given.Keys;
            if (CommandType == CommandType.StoredProcedure)
            {
                names = DeclaredParameters.GetOrAdd(connection.Inner.Database + "." + commandText, key => ReadDeclaredParameters());
                Inner.CommandText = "CALL `" + commandText + "`(" + string.Join(", ", names.Select(n => "@" + n)) + ")";
            }
            Inner.Parameters.Clear();
            foreach (string name in names)
            {
                object value;
                Inner.Parameters.AddWithValue("@" + name, given.TryGetValue(name, out value) ? value : DBNull.Value);
            }
        }

        private string[] ReadDeclaredParameters()
        {
            using (MySqlCommand query = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' ORDER BY ORDINAL_POSITION", connection.Inner))
            {
                query.Parameters.AddWithValue("@name", commandText);
                List<string> names = new List<string>();
                using (MySqlDataReader reader = query.ExecuteReader())
                    while (reader.Read())
                        names.Add(reader.GetString(0));
                return names.ToArray();
            }
        }
    }
}
